namespace Drabenex.Course.CoursePictureAlbum
{
    /// <summary>
    /// Plain data holder like TempletLibInfo. Each string property stays null until it is
    /// assigned.
    /// </summary>
    public class MeterialImageTypeInfo
    {
        private string id;
        private string name;
        private string module;
        private string code;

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

        public string Module
        {
            get { return module; }
            set { module = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }
    }
}
