/*
 * A task entry that holds an id, a caption and a device command, plus an option and a count that
 * callers set after construction.
 */
namespace VELLAVO.Class
{
    public class TaskItem
    {
        private int id = 0;
        private string caption = "";
        private ControlTaskOption option = ControlTaskOption.doDownloaddata; 
        private QuanotraLs2Dll.tcmdname command;
        private int count = 0;

        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        public ControlTaskOption Option
        {
            get { return this.option; }
            set { this.option = value; }
        }

        public QuanotraLs2Dll.tcmdname Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }
        /// <summary>
        /// The constructor does not set Option or Count, so they stay doDownloaddata and 0 until
        /// they are assigned through their properties.
        /// </summary>
        public TaskItem(int d, string cap, QuanotraLs2Dll.tcmdname cmd )
        {
            id = d;
            caption = cap;
            command = cmd;
        }

    }
}
