/*
 * Declares five screen interfaces that differ only in the toolbar type returned by their
 * ToolBarDataSelect property. Code can reach a screen's toolbar through one of these interfaces
 * without knowing the concrete screen class.
 */
using System.Management;
using System.Windows.Forms;
using Hand.Fendevio.Log;
using Hand.Fendevio.Lambda.Text;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 左リストがあるあるタイプの１。
    /// </summary>
    public interface IHoteiGamen1
    {
        /// <summary>
        /// Get-only, so callers can read the toolbar through the interface but cannot replace it.
        /// </summary>
        ToolBarDataSelect1 ToolBarDataSelect { get; }
    }

    /// <summary>
    /// 左リストがあるあるタイプの1。
    /// </summary>
    public interface IHoteiGamen2
    {
        ToolBarDataSelect3 ToolBarDataSelect { get; }
    }


    /// <summary>
    /// 左リストがあるあるタイプの1。
    /// </summary>
    public interface IHoteiGamen3
    {
        ToolBarDataSelect7 ToolBarDataSelect { get; }
    }


    /// <summary>
    /// 左リストがあるあるタイプの１。
    /// </summary>
    public interface IHoteiGamen4
    {
        ToolBarDataSelect2 ToolBarDataSelect { get; }
    }

    /// <summary>
    /// 左リストがあるあるタイプ１。
    /// </summary>
    public interface IHoteiGamen5
    {
        ToolBarDataSelect9 ToolBarDataSelect { get; }
    }



}
