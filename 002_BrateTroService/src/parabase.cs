/*
 * Holds one string key and one string value. The empty constructor leaves both null until Parakey
 * and ParaValue are set.
 */
namespace BrateTro.Service
{
    public class parabase
    {

        public parabase()
        {
        }


        private string parakey;
        public string Parakey
        {
            get { return parakey; }
            set { parakey = value; }

        }
        private string paravalue;
        public string ParaValue
        {
            get { return paravalue; }
            set { paravalue = value; }
        }

    }
}
