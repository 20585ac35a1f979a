/*
 * Stores one SplitContainer's name, splitter distance and control path. SaveSplitContainer copies
 * all three from a container. LoadSplitContainer writes the distance back only when the
 * container's current path equals the stored one, so a same-named container elsewhere on the form
 * is left alone.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// SplitContainer情報
    /// </summary>
    [Serializable]
    public class SpliterSettingItem
    {
        private string name;
        private int size;
        /// <summary>
        /// Despite its name, this holds the path of the container itself, which FormSettingItem
        /// uses to match items to containers.
        /// </summary>
        private string parentName;


        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public int Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public string ParentName
        {
            get { return this.parentName; }
            set { this.parentName = value; }
        }

        public void SaveSplitContainer(SplitContainer container_)
        {
            this.Name = container_.Name;
            this.Size = container_.SplitterDistance;
            this.ParentName = ConfigSerializeClass.GetControlPathName(container_);
        }

        public void LoadSplitContainer(SplitContainer container_)
        {
            string path = ConfigSerializeClass.GetControlPathName(container_);
            if (this.parentName == path)
            {
                // The stored pixel distance is applied as is, with no DPI scaling.
                container_.SplitterDistance = this.Size;
            }
        }
    }
}
