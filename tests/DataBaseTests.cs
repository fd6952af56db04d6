/*
 * Each test gets its database from OpenFresh, which rebuilds the file, opens a connection and
 * asserts that it opened, and closes it at the end. The tests cover the version update path,
 * adding and reading back a user, and inserting a measurement then finding it by date range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NewPCLink;
using NewPCLink.General;
using Xunit;

namespace PcLink.Tests
{
    // The data layer against a database made from the shipped Result.sql.
    public class DataBaseTests
    {
        static DataBase OpenFresh()
        {
            // Rebuilt before the DataBase is created so the connection opens the fresh file, not
            // one left by another test.
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            return db;
        }

        [Fact]
        public void ShippedDatabaseIsCurrent()
        {
            DataBase db = OpenFresh();
            int version = 0;
            Assert.True(db.getDBVer(ref version));
            // Updating from the current version must succeed and leave the version number
            // unchanged.
            Assert.True(db.UpDate(version));
            int after = 0;
            db.getDBVer(ref after);
            Assert.Equal(version, after);
            db.Close();
        }

        [Fact]
        public void UserAddedIsReadBackAndRefusedTwice()
        {
            DataBase db = OpenFresh();
            stUserProfile user = new stUserProfile { UserID = "Ann", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, Height = 165, Weight = 60 };
            Assert.Equal(DataBase.UserProfile_Reply.Success, db.UserProfile_add(user));
            // A second add with the same UserID is refused with UserID_Exist.
            Assert.Equal(DataBase.UserProfile_Reply.UserID_Exist, db.UserProfile_add(user));
            int userNo = db.FindUserNo("Ann");
            // The profile is fetched by the user number, passed as a string.
            stUserProfile back = db.getUserProfile(userNo.ToString());
            Assert.Equal("Ann", back.UserID);
            // Only the date part is compared, so a stored time of day does not fail the check.
            Assert.Equal(new DateTime(1980, 2, 3), back.Birthday.Date);
            Assert.Equal(eGender.Female, back.Gender);
            db.Close();
        }

        [Fact]
        public void RecordInsertedIsFoundByTheLogbookQuery()
        {
            DataBase db = OpenFresh();
            db.UserProfile_add(new stUserProfile { UserID = "Bob", Birthday = new DateTime(1970, 1, 1) });
            int userNo = db.FindUserNo("Bob");
            stMRecords rec = new stMRecords
            {
                UserNo = userNo, mDate = "2024.05.17", mTime = "08:30", MeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType.MP, iPara1Type = 0, Para1Value = "120",
                iPara2Type = -1, iPara3Type = -1, MeterTag = "1", OmitTag = "0", DataFrom = "0", SN = "0011223344556677",
            };
            Assert.True(db.MRecords_Insert(new List<stMRecords> { rec }, false));
            // The range ends on the record's day, 2024.05.17, so the end day counts as included.
            DataTable found = db.Query_MPRecords_forLogBook(userNo, new DateTime(2024, 5, 11), new DateTime(2024, 5, 17));
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("120", found.Rows[0]["Para1Value"].ToString());
            // A week starting the day after the record finds nothing, so dates outside the range
            // are left out.
            Assert.Equal(0, db.Query_MPRecords_forLogBook(userNo, new DateTime(2024, 5, 18), new DateTime(2024, 5, 25)).Rows.Count);
            db.Close();
        }
    }
}
