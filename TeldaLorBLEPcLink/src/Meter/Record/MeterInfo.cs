/*
 * Immutable holder for the meter's project number, sub-model string and user count, set once in
 * the constructor and read back through properties.
 */
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class MeterInfo
    {
        public MeterInfo(string projectNo, string subModel, int userNumber)
        {
            this.projectNo = projectNo;
            this.subModel = subModel;
            this.userNumber = userNumber;
        }
        private string projectNo;
        private string subModel;
        private int userNumber;
        public string ProjectNo
        {
            get { return projectNo; }
        }
        public string SubModel
        {
            get { return subModel; }
        }
        public int UserNumber
        {
            get { return userNumber; }
        }

        /// <summary>
        /// The text spells out the UserNumber convention: 0 or 1 means a single user, while 2 and 4
        /// mean that many users.
        /// </summary>
        public override string ToString()
        {
            return "ProjectNo:" + ProjectNo+",SubModel:" + SubModel + ",UserNumber( 0 or 1 means single user ,2 means 2 users,4 means 4 users):" + UserNumber;
        }
    }
}
