/*
 * Plain data holder of ten private fields, each exposed through a get/set property with no checks
 * or logic. Unset strings stay null, Shifoushoufei stays false and Fabushijian stays
 * DateTime.MinValue, so readers must handle those defaults.
 */
using System;

namespace Drabenex.Course.CoursePictureAlbum
{
    public class TempletLibInfo
    {
        private string id;
        private string name;
        private string gongyingshang;
        private bool shifoushoufei;
        /// <summary>
        /// Jiage and Mobanshuliang are strings, so any numeric parsing is left to the code that
        /// reads them.
        /// </summary>
        private string jiage;
        private string leibie;
        private string biaoqian;
        /// <summary>
        /// DateTime is a value type and is never null; an unset value equals DateTime.MinValue.
        /// </summary>
        private DateTime fabushijian;
        private string suoluetuUrl;
        private string mobanshuliang;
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

        public string SuoluetuUrl
        {
            get { return suoluetuUrl; }
            set { suoluetuUrl = value; }
        }

        public string Mobanshuliang
        {
            get { return mobanshuliang; }
            set { mobanshuliang = value; }
        }
    }
}
