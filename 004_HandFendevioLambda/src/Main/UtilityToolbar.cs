/*
 * Adds or reuses toolbar buttons by key and places them in a popup menu after a chosen tool. It
 * also finds the dock area docked at the bottom of the main screen and opens or closes it. Each
 * method works only on the manager it is given and keeps no state of its own.
 */
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// ツールバーの操作
    /// </summary>
    public static class UtilityToolbar
    {
        /// <summary>
        /// ボタン key を作り、ポップアップ popupKey_ のツール afterKey_ の次に置く（既にあれば表示名と説明だけ替える）。
        /// </summary>
        public static ButtonTool MakeNewToolButton(UltraToolbarsManager manager_, string key_, string caption_, string toolTip_, string popupKey_, string afterKey_, bool beginsGroup_)
        {
            ButtonTool tool;
            // Reusing an existing key keeps the tool collection free of duplicate keys. The
            // caption, tooltip and group flag are overwritten in both cases.
            if (manager_.Tools.Exists(key_))
            {
                tool = (ButtonTool)manager_.Tools[key_];
            }
            else
            {
                tool = new ButtonTool(key_);
                manager_.Tools.Add(tool);
            }
            tool.SharedProps.Caption = caption_;
            tool.SharedProps.ToolTipText = toolTip_;
            tool.InstanceBeginsGroup = beginsGroup_;

            // If the popup key is missing, or names a tool that is not a PopupMenuTool, the button
            // is still registered and returned but is not placed anywhere.
            PopupMenuTool popup = manager_.Tools.Exists(popupKey_) ? manager_.Tools[popupKey_] as PopupMenuTool : null;
            if (popup != null && popup.Tools.IndexOf(tool) < 0)
            {
                // If afterKey_ is unknown or not in this popup, after is -1 and the button is
                // appended at the end. Otherwise, an index of 2 gives insert position 3. A button
                // already in the popup is not moved.
                int after = manager_.Tools.Exists(afterKey_) ? popup.Tools.IndexOf(manager_.Tools[afterKey_]) : -1;
                popup.Tools.Insert(after < 0 ? popup.Tools.Count : after + 1, tool);
            }
            return tool;
        }
    }

    /// <summary>
    /// ドッキング区画の操作（帳票チェックの結果の区画は、メイン画面の下の区画）
    /// </summary>
    public static class UtilityDockMan
    {
        /// <summary>帳票チェックの結果の区画（下に付いた区画。無ければ null）</summary>
        public static DockAreaPane GetSchemaCheckDockAreaPane(UltraDockManager dockManager_)
        {
            // The first area docked at the bottom is returned, so the check-result pane is
            // identified only by where it is docked.
            foreach (DockAreaPane area in dockManager_.DockAreas)
            {
                if (area.DockedLocation == DockedLocation.DockedBottom) return area;
            }
            return null;
        }

        /// <summary>帳票チェックの結果の区画を開く（isOpen_）・閉じる</summary>
        public static void SchemaCheckPaneForceOpenClose(UltraDockManager dockManager_, bool isOpen_)
        {
            DockAreaPane area = GetSchemaCheckDockAreaPane(dockManager_);
            // When there is no bottom area, nothing happens.
            if (area != null) area.Closed = !isOpen_;
        }
    }
}
