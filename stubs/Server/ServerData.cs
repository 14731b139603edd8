// Stand-in for the file-exchange server that can't be had (see README): its data folder.
// users.xml (users, their inboxes and certificate data), applications.xml and version.txt are
// read on every call, so edits by hand take effect at once. Each inbox has a folder
// inboxes/<inbox name>/ with outbox/<file type>/<module>/ (files waiting for the client),
// received/ (assembled uploads), delivered/ (downloaded outbox files) and an optional config.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SOLBELOR.StandInServer
{
    /// <summary>
    /// Plain records for applications, inboxes and users, and ServerData, which parses them from
    /// the XML files under its root and fills in defaults: a missing active attribute means active,
    /// a missing password is empty, a missing application is 0, missing certificate dates are
    /// DateTime.MinValue, and an application's alias falls back to its name. The lookups by id
    /// reload users.xml and give null when nothing matches, and InboxFolder creates the folder it
    /// returns.
    /// </summary>
    public class ApplicationInfo
    {
        public int Id;
        public string Name;
        public string Alias;
        public bool Active;
    }

    public class InboxInfo
    {
        public int Id;
        public string Name;
        public string Key;
        public string Vector;
        public bool Active;
        public UserInfo Owner;
    }

    public class UserInfo
    {
        public int Id;
        public string Login;
        public string Password;
        public int ApplicationId;
        public bool Active;
        public string CertificateSerialNumber;
        public DateTime CertificateValidFrom;
        public DateTime CertificateValidUntil;
        public List<InboxInfo> Inboxes = new List<InboxInfo>();
    }

    public class ServerData
    {
        public string Root { get; private set; }

        public ServerData(string root)
        {
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Root);
        }

        public string WorkFolder
        {
            get { return Path.Combine(Root, "work"); }
        }

        public List<UserInfo> LoadUsers()
        {
            List<UserInfo> users = new List<UserInfo>();
            foreach (XElement u in XDocument.Load(Path.Combine(Root, "users.xml")).Root.Elements("user"))
            {
                UserInfo user = new UserInfo
                {
                    Id = (int)u.Attribute("id"),
                    Login = (string)u.Attribute("login"),
                    Password = (string)u.Attribute("password") ?? string.Empty,
                    ApplicationId = (int?)u.Attribute("application") ?? 0,
                    Active = (bool?)u.Attribute("active") ?? true,
                    CertificateSerialNumber = (string)u.Attribute("certificateSerialNumber"),
                    CertificateValidFrom = ReadDate(u.Attribute("certificateValidFrom")),
                    CertificateValidUntil = ReadDate(u.Attribute("certificateValidUntil"))
                };
                foreach (XElement i in u.Elements("inbox"))
                {
                    user.Inboxes.Add(new InboxInfo
                    {
                        Id = (int)i.Attribute("id"),
                        Name = (string)i.Attribute("name"),
                        Key = (string)i.Attribute("key"),
                        Vector = (string)i.Attribute("vector"),
                        Active = (bool?)i.Attribute("active") ?? true,
                        Owner = user
                    });
                }
                users.Add(user);
            }
            return users;
        }

        public List<ApplicationInfo> LoadApplications()
        {
            return XDocument.Load(Path.Combine(Root, "applications.xml")).Root.Elements("application")
                .Select(a => new ApplicationInfo
                {
                    Id = (int)a.Attribute("id"),
                    Name = (string)a.Attribute("name"),
                    Alias = (string)a.Attribute("alias") ?? (string)a.Attribute("name"),
                    Active = (bool?)a.Attribute("active") ?? true
                }).ToList();
        }

        public string LoadVersion()
        {
            // The first line that is not blank and not a # comment.
            return File.ReadAllLines(Path.Combine(Root, "version.txt")).Select(l => l.Trim())
                .First(l => l.Length > 0 && !l.StartsWith("#"));
        }

        public UserInfo FindUser(int idLogin)
        {
            return LoadUsers().FirstOrDefault(u => u.Id == idLogin);
        }

        public InboxInfo FindInbox(int idInbox)
        {
            return LoadUsers().SelectMany(u => u.Inboxes).FirstOrDefault(i => i.Id == idInbox);
        }

        public string InboxFolder(InboxInfo inbox, string sub)
        {
            string folder = Path.Combine(Root, "inboxes", inbox.Name, sub);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Makes the folders of every inbox, so that files can be put in by hand.
        /// </summary>
        public void CreateInboxFolders()
        {
            foreach (InboxInfo inbox in LoadUsers().SelectMany(u => u.Inboxes))
            {
                InboxFolder(inbox, "outbox");
                InboxFolder(inbox, "received");
            }
        }

        private static DateTime ReadDate(XAttribute attribute)
        {
            return attribute == null ? DateTime.MinValue : DateTime.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }
    }
}
