// Stand-in for Microsoft.Office.Interop.Outlook (the Outlook host program reached through COM), which can't be had
// here. It holds only the members NewPCLink calls (LogBook/L_Export.cs): Application.CreateItem(olMailItem),
// MailItem.To, MailItem.Attachments.Add and MailItem.Display.
// Display keeps the mail where a run can read it, as one text file per mail in the folder named by the environment
// variable OUTLOOK_OUTBOX (else <temp>/Outlook):
//   To: <recipient>
//   Attachment: <full path of each attached file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public class Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            if (ItemType != OlItemType.olMailItem)
                throw new NotSupportedException("The stand-in makes mail items only.");
            return new MailItem();
        }
    }

    public class Attachment
    {
        internal Attachment(string pathName) { PathName = pathName; }
        public string PathName { get; }
    }

    public class Attachments
    {
        internal readonly List<Attachment> items = new List<Attachment>();

        /// <summary>Attaches the file at Source; the other arguments are left as Outlook's defaults.</summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = Path.GetFullPath((string)Source);
            if (!File.Exists(path))
                throw new FileNotFoundException("Cannot find the file to attach.", path);
            Attachment a = new Attachment(path);
            items.Add(a);
            return a;
        }
    }

    public class MailItem
    {
        public string To { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>Shows the mail: here it is written to the outbox folder.</summary>
        public void Display(object Modal)
        {
            string folder = Environment.GetEnvironmentVariable("OUTLOOK_OUTBOX");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetTempPath(), "Outlook");
            Directory.CreateDirectory(folder);
            StringBuilder mail = new StringBuilder();
            mail.Append("To: ").Append(To).Append('\n');
            foreach (Attachment a in Attachments.items)
                mail.Append("Attachment: ").Append(a.PathName).Append('\n');
            File.WriteAllText(Path.Combine(folder, "mail_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"), mail.ToString());
        }
    }
}
