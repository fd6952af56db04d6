namespace TeldaLor.PcLink.Meter.Record
{
    public class MeterInfo
    {
        private string projectNo;
        private string subModel;
        private int userNumber;//* 0 or 1 means single user ,2 means 2 users,4 means 4 users

        /// <summary>
        /// 0 or Any Number,2:2 Users,4:4 Users
        /// </summary>
        /// <param name="projectNo"></param>
        /// <param name="subModel"></param>
        /// <param name="userNumber">Value:0 or Any Number,2 means 2 users,4 means 4 users</param>
        public MeterInfo(string projectNo, string subModel, int userNumber)
        {
            this.projectNo = projectNo;
            this.subModel = subModel;
            this.userNumber = userNumber;
        }

        public string ProjectNo
        {
            get { return projectNo; }
        }

        public string SubModel
        {
            get { return subModel; }
        }
        /// <summary>
        /// 0 or Any Number,2:2 Users,4:4 Users
        /// </summary>
        public int UserNumber
        {
            get { return userNumber; }
        }

        public override string ToString()
        {
            return "ProjectNo:" + this.ProjectNo + ",SubModel:" + this.SubModel + ",UserNumber( 0 or 1 means single user ,2 means 2 users,4 means 4 users):" + this.UserNumber;
        }
    }
}
