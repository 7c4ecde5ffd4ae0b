/*
 * Plain data holder of sixteen private fields, each exposed through a get/set property with no
 * validation or logic.
 */
using System;

namespace Drabenex.Course.WPF.CoursePictureAlbum
{
    /// <summary>
    /// Data holder like TempletLibInfo with package and URL fields added. It is declared in the
    /// Drabenex.Course.WPF.CoursePictureAlbum namespace, so code that uses both types needs both
    /// namespaces imported.
    /// </summary>
    public class TempletInfo
    {
        private string id;
        private string name;
        private string gongyingshang;
        /// <summary>
        /// A bool that is false until set.
        /// </summary>
        private bool shifoushoufei;
        private string jiage;
        private string leibie;
        private string biaoqian;
        /// <summary>
        /// Never null; unset it equals DateTime.MinValue.
        /// </summary>
        private DateTime fabushijian;
        /// <summary>
        /// Counts such as Shiyongliang and Mobanyeshu are held as strings, so any numeric parsing
        /// is left to their readers.
        /// </summary>
        private string shiyongliang;
        private string suoluetuUrl;
        private string prewUrl;
        /// <summary>
        /// PrewUrl and EntityUrl are stored as given, with no format check.
        /// </summary>
        private string entityUrl;
        private string leixing;
        private string mobanbaoName;
        /// <summary>
        /// MobanbaoId and MobanbaoName are independent fields; nothing here keeps them consistent.
        /// </summary>
        private string mobanbaoId;
        private string mobanyeshu;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Gongyingshang
        {
            get { return gongyingshang; }
            set { gongyingshang = value; }
        }

        public bool Shifoushoufei
        {
            get { return shifoushoufei; }
            set { shifoushoufei = value; }
        }

        public string Jiage
        {
            get { return jiage; }
            set { jiage = value; }
        }

        public string Leibie
        {
            get { return leibie; }
            set { leibie = value; }
        }

        public string Biaoqian
        {
            get { return biaoqian; }
            set { biaoqian = value; }
        }

        public DateTime Fabushijian
        {
            get { return fabushijian; }
            set { fabushijian = value; }
        }

        public string Shiyongliang
        {
            get { return shiyongliang; }
            set { shiyongliang = value; }
        }

        public string SuoluetuUrl
        {
            get { return suoluetuUrl; }
            set { suoluetuUrl = value; }
        }

        public string PrewUrl
        {
            get { return prewUrl; }
            set { prewUrl = value; }
        }

        public string EntityUrl
        {
            get { return entityUrl; }
            set { entityUrl = value; }
        }

        public string Leixing
        {
            get { return leixing; }
            set { leixing = value; }
        }

        public string MobanbaoName
        {
            get { return mobanbaoName; }
            set { mobanbaoName = value; }
        }

        public string MobanbaoId
        {
            get { return mobanbaoId; }
            set { mobanbaoId = value; }
        }

        public string Mobanyeshu
        {
            get { return mobanyeshu; }
            set { mobanyeshu = value; }
        }
    }
}
