/*
 * Saves and restores a form's window state, normal bounds and the splitter distance of each
 * SplitContainer found inside it. SaveForm records the bounds, then walks the control tree
 * recursively, adding or updating one SpliterSettingItem per container, matched by the path from
 * ConfigSerializeClass.GetControlPathName. LoadForm applies the state and bounds, then looks up
 * containers by stored name. Each item sets its distance only when that container's path still
 * matches. The item list is created empty in the constructor and grows only during saves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// Formサイズ・位置設定情報
    /// </summary>
    [Serializable]
    public class FormSettingItem
    {
        public FormSettingItem()
        {
            this.spliterSettings = new List<SpliterSettingItem>();
        }

        private string formName;
        private System.Drawing.Point location;
        private System.Drawing.Size size;
        private FormWindowState windowState;
        private List<SpliterSettingItem> spliterSettings;

        public string FormName
        {
            get { return this.formName; }
            set { this.formName = value; }
        }

        public System.Drawing.Point Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        public System.Drawing.Size Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public FormWindowState WindowState
        {
            get { return this.windowState; }
            set { this.windowState = value; }
        }

        public List<SpliterSettingItem> SpliterSettings
        {
            get { return this.spliterSettings; }
            set { this.spliterSettings = value; }
        }

        private void SaveSplitContainer(Control control_)
        {
            foreach (Control control in control_.Controls)
            {
                if (control is SplitContainer)
                {
                    SplitContainer cSpliter = control as SplitContainer;
                    SpliterSettingItem item = null;
                    foreach (SpliterSettingItem i in this.spliterSettings)
                    {
                        // The path is the match key: SpliterSettingItem stores the same
                        // GetControlPathName value in ParentName.
                        string controlPathName = ConfigSerializeClass.GetControlPathName(control);
                        if (i.ParentName == controlPathName)
                        {
                            item = i;
                            break;
                        }
                    }
                    // No match means this container is saved for the first time, so an item is
                    // appended; later saves update that item in place, keeping one item per path.
                    if (item == null)
                    {
                        item = new SpliterSettingItem();
                        this.spliterSettings.Add(item);
                    }
                    item.SaveSplitContainer(cSpliter);
                }
                // Recurses into every child, the SplitContainer included, so containers nested in
                // panels are reached at any depth.
                SaveSplitContainer(control);
            }
        }

        private void LoadSplitContainer(Control control_)
        {
            foreach (SpliterSettingItem item in this.spliterSettings)
            {
                // Find searches the whole subtree by Name, and several controls can share a name,
                // so each match is tried; the item itself rejects those whose path differs.
                Control[] controls = control_.Controls.Find(item.Name, true);
                if (controls.Length > 0)
                {
                    foreach (Control control in controls)
                    {
                        if (control is SplitContainer)
                            item.LoadSplitContainer(control as SplitContainer);
                    }
                }
            }
        }

        /// <summary>
        /// フォームに設定情報を適用
        /// </summary>
        public void LoadForm(Form form_, bool isLocationMemory_)
        {
            form_.WindowState = this.WindowState;
            // Bounds are applied only for a Normal form; a form restored as Maximized keeps
            // whatever bounds it has.
            if (form_.WindowState == FormWindowState.Normal)
            {
                // When isLocationMemory_ is false, the saved size is still applied but the form
                // keeps its current position.
                if(isLocationMemory_) form_.Location = this.location;
                form_.Size = this.Size;
            }
            LoadSplitContainer(form_);
        }

        /// <summary>
        /// フォームから設定情報を取得
        /// </summary>
        public void SaveForm(Form form_)
        {
            // A maximized or minimized form reports its current bounds here, so its restore bounds
            // are saved as the normal bounds instead.
            bool isNormal = form_.WindowState == FormWindowState.Normal;
            this.location = isNormal ? form_.Location : form_.RestoreBounds.Location;
            this.Size = isNormal ? form_.Size : form_.RestoreBounds.Size;
            // A minimized form is saved as Normal, so the next LoadForm never opens it minimized.
            this.WindowState = form_.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form_.WindowState;
            SaveSplitContainer(form_);
        }
    }
}
