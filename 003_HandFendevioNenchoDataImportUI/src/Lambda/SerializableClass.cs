/*
 * Base class that writes a derived object to the XML file named by FileName and reads it back.
 * Save<T> serializes the object as type T. Load<T> deserializes into the caller's reference and
 * then copies the file name across. FileName is XmlIgnore, so a freshly read object would
 * otherwise hold the empty default.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// システムを透過的にシリアル化できるクラス群のための基本クラスです。
    /// </summary>
    public class SerializableClass
    {
        /// <summary>
        /// 初期設定ファイルのファイル名を取得、設定を行います。
        /// </summary>
        [XmlIgnore()]
        public string FileName
        {
            get { return this._FileName; }
            set { this._FileName = value; }
        }

        /// <summary>
        /// ファイル名を指定し、オブジェクト情報を保存します。（XML形式で保管）
        /// </summary>
        public void Save<T>()
        {
            try
            {
                // The serializer is built for T only, so T should be the object's own type or
                // Serialize throws.
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                // FileMode.Create overwrites an existing file; any error is rethrown to the
                // caller.
                FileStream writer = new FileStream(this._FileName, FileMode.Create);
                try
                {
                    serializer.Serialize(writer, this);
                }
                finally
                {
                    writer.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ファイル名を指定し、オブジェクト情報を読み出します。（XML形式で保管）
        /// </summary>
        public bool Load<T>(ref T ASelf)
        {
            // Kept so the new object read from the file can carry the same path.
            string keepFileName = this._FileName;

            // A missing file returns false and leaves ASelf untouched.
            if (!File.Exists(this._FileName))
            {
                return false;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                FileStream fs = new FileStream(this._FileName, FileMode.Open);
                // With XmlResolver null, the reader does not fetch external resources the XML
                // refers to.
                XmlReader reader = new XmlTextReader(fs) { XmlResolver = null };
                try
                {
                    ASelf = (T)serializer.Deserialize(reader);

                    if (ASelf is SerializableClass)
                    {
                        (ASelf as SerializableClass).FileName = keepFileName;
                    }
                }
                finally
                {
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // Any open or parse failure returns false; ASelf is replaced only after
                // Deserialize succeeds.
                return false;
            }

            return true;
        }

        private string _FileName = "";
    }
}
