/*
 * Sends one measurement record to a web endpoint as a plain-text POST body. composeContent turns
 * the record into Key=Value lines, each built by compose2 with a trailing CR LF, and removes the
 * final CR LF. UpDate2TeleHealth calls UploaderInit to create the request, writes that body, then
 * reads the reply text and maps it to an UploadStatus. The webRequest field is the state shared
 * between these steps, so UploaderInit must run before the body is written and the response is
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace NewPCLink.General
{
    class G_TransferToWeb_WebService
    {
        /// <summary>
        /// Replaced by UploaderInit on each upload and used by both the write and the response
        /// phase of UpDate2TeleHealth.
        /// </summary>
        private WebRequest webRequest;
        /// <summary>
        /// Sent as the GroupID line in every body that composeContent builds.
        /// </summary>
        public const string GroupID= "UR01";

        /// <summary> Data types of the earlier upload format (0 = blood pressure) </summary>
        internal enum eMeterParaType
        {
            eBloodPressure = 0,
            /// <summary>
            /// The later members count up from zero, so eTemperature is 1 and eSpirometry is 7,
            /// which matches the integer iPara1Type values compared in composeContent.
            /// </summary>
            eTemperature,
            eWeight,
            eGlucose,
            eHeartRate,
            eOximetry,
            ePWV,
            eSpirometry
        }

        /// <summary>
        /// Returns NetworkError if writing the body throws, or if reading the reply throws anything
        /// other than a WebException. Returns Success only when the trimmed reply is "200", "2003"
        /// or "2004". "2002", any other text, or a WebException gives Fail.
        /// </summary>
        internal UploadStatus UpDate2TeleHealth(string sUploadURL, stMRecords item)
        {
                 bool bSend = false;

                byte[] uploadRec = this.composeContent(item);
                Stream dataStream = null;
                try
                {
                    if (uploadRec.Length > 0)
                    {
                        this.UploaderInit(sUploadURL);
                        // ContentLength has to be set before GetRequestStream is called.
                        webRequest.ContentLength = uploadRec.Length;
                        dataStream = webRequest.GetRequestStream();

                        dataStream.Write(uploadRec, 0, uploadRec.Length);
                    }
                }
                catch (Exception e)
                {
                    return UploadStatus.NetworkError;
                }
                finally
                {
                    // Closing the stream ends the request body before GetResponse is called
                    // further down.
                    if (dataStream != null)
                        dataStream.Close();
                }

                try
                {
                    using (WebResponse response = webRequest.GetResponse())
                    if (response != null)
                    {
                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        // The reply is trimmed so a trailing newline still matches the status
                        // codes.
                        switch (reader.ReadToEnd().Trim())
                        {
                            case "2002":
                                break;
                            case "200":
                            case "2003":
                            case "2004":
                                bSend = true;
                                break;
                            default:
                            break;
                        }
                    }
                }
                catch (WebException ex)
                {
                    // A WebException, such as an HTTP error status, leaves bSend false, so the
                    // call ends in Fail rather than NetworkError.
                    string msg = string.Empty;

                    if (ex.Response != null)
                        msg = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd().ToString();
                }
                catch (Exception ex)
                {
                    return UploadStatus.NetworkError;
                }

                if (bSend == true)
                    return UploadStatus.Success;
                else
                    return UploadStatus.Fail;
        }

        /// <summary>
        /// Builds the request body. SN must have at least four characters, or Substring throws out
        /// of this method. mDate is split on '.' into year, month and day, and mTime on ':' into
        /// hour, minute and second. Too few parts make the indexing inside the try throw.
        /// </summary>
        private byte[] composeContent(stMRecords record)
        {
            byte[] cByte = null;


            List<byte[]> _list = new List<byte[]>();
            int iLength = 0;
            int iLenIndex = 0;
            string[] sDate;
            string[] sTime;
            // DeviceType is the first four characters of the serial number.
            string SN_Header = record.SN.Substring(0, 4);
            sDate = record.mDate.Split('.');
            sTime = record.mTime.Split(':');

            try
            {
                _list.Add(this.compose2("FunctionName=AddNewData"));

                _list.Add(this.compose2("DeviceType=" + SN_Header));
                _list.Add(this.compose2("DeviceID=" + record.SN));

                _list.Add(this.compose2("ExtensionID=0"));

                _list.Add(this.compose2("GroupID=" + GroupID));

                _list.Add(this.compose2("PatientID=" + record.SN));


                _list.Add(this.compose2("Year=" + sDate[0]));
                _list.Add(this.compose2("Month=" + sDate[1]));
                _list.Add(this.compose2("Day=" + sDate[2]));
                _list.Add(this.compose2("Hour=" + sTime[0]));
                _list.Add(this.compose2("Minute=" + sTime[1]));
                _list.Add(this.compose2("Second=" + sTime[2]));
                
                #region For Earlier Version Compatibility
                // Only MP meter records carry DataType, Value1 and Value4 lines. Other records
                // send just the header fields and an optional note.
                if (record.MeterType == eMeterType.MP)
                {
                    // Types 0 to 3 map to DataType 1, 11, 12 and 13. Types 4 to 7, or any other
                    // value, add no DataType line.
                    switch (record.iPara1Type)
                    {
                        case 0: //BloodPressure
                            _list.Add(this.compose2("DataType=1"));
                            break;
                        case (int)eMeterParaType.eTemperature:
                            _list.Add(this.compose2("DataType=11"));
                            break;
                        case (int)eMeterParaType.eWeight:       //Weight
                            _list.Add(this.compose2("DataType=12"));
                            break;
                        case (int)eMeterParaType.eGlucose:       //BloodGlucose
                            _list.Add(this.compose2("DataType=13"));
                            break;
                        case (int)eMeterParaType.eHeartRate:        //HeartRate
                            break;
                        case (int)eMeterParaType.eOximetry:
                            break;
                        case (int)eMeterParaType.ePWV:
                            break;
                        case (int)eMeterParaType.eSpirometry:
                            break;
                    }

                    _list.Add(this.compose2("Value1=" + record.Para1Value.ToString()));

                    // Tags "0" to "3" pass through unchanged as Value4. Any other tag leaves out
                    // the Value4 line.
                    switch (record.MeterTag)
                    {
                        case "0":
                            _list.Add(this.compose2("Value4=0"));
                            break;
                        case "1":
                            _list.Add(this.compose2("Value4=1"));
                            break;
                        case "2":
                            _list.Add(this.compose2("Value4=2"));
                            break;
                        case "3":
                            _list.Add(this.compose2("Value4=3"));
                            break;
                    }
                }
                #endregion

                if ((record.Notes != null) && (record.Notes != string.Empty))
                {
                    // Base64 of the UTF-8 bytes keeps non-ASCII text intact through the ASCII
                    // encoding in compose2. It also stops line breaks in the note from splitting
                    // the line format.
                    _list.Add(this.compose2("Note=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(record.Notes))));
                }

                foreach (byte[] arr in _list)
                {
                    iLength += arr.Length;
                }

                // Subtracting 2 drops the last line's CR LF. For example, "A=1\r\n" and "B=2\r\n"
                // (5 bytes each) give 8 bytes: "A=1\r\nB=2".
                cByte = new byte[iLength - 2];
                iLength = 0;
                for (int i = 0; i < _list.Count; i++)
                {
                    iLenIndex = _list[i].Length;
                    if (i == _list.Count - 1) iLenIndex -= 2;
                    Array.Copy(_list[i], 0, cByte, iLength, iLenIndex);
                    iLength += iLenIndex;
                }
            }
            catch (Exception)
            {
            }
            // This is null if any step inside the try threw.
            return cByte;
        }

        /// <summary>
        /// Encodes v as ASCII and appends CR LF. Characters outside ASCII become '?' under
        /// Encoding.ASCII.
        /// </summary>
        private byte[] compose2(string v)
        {
            byte[] _cByte = Encoding.ASCII.GetBytes(v);
            byte[] _newbte = new byte[_cByte.Length+2];
            Array.Copy(_cByte, _newbte, _cByte.Length);
            _newbte[_newbte.Length - 2] = 0x0D;
            _newbte[_newbte.Length - 1] = 0x0A;
            return _newbte;
        }
        
        /// <summary>
        /// Creates a new POST request for each upload. The Timeout of 5000 milliseconds applies to
        /// GetRequestStream and GetResponse.
        /// </summary>
        private void UploaderInit(string mURL)
        {
            webRequest = WebRequest.Create(mURL); 
            webRequest.Method = "POST";
            webRequest.ContentType = "text/plain;charset=us-ascii";
            webRequest.Timeout = 5000;
        }
    }
}
