/*
 * Gives a Windows Forms metadata editor three helpers: a shell icon lookup through shell32 and
 * user32, a comparer that orders strings through StringLogicalComparer, and a user certificate
 * stored as an XML file. The XmlSerializer builds UserCertification on Load, and Decrypt or
 * Encrypt then change its four string values in place through its EncryptProvider. Save writes
 * whatever values the object holds when it is called, so the order of the Encrypt, Save, Load and
 * Decrypt calls decides whether plain or encrypted text ends up on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Web;

namespace MetadataEditor
{
    public class SystemIcons
    {
        public const uint SHGFI_ICON = 0x100;     // get icon
        public const uint SHGFI_LARGEICON = 0x0;    // get large icon
        public const uint SHGFI_SMALLICON = 0x1;    // get small icon

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// SHGFI_LARGEICON is zero, so passing only SHGFI_ICON with no size flag makes the shell
        /// return the large icon for the path.
        /// </summary>
        public System.Drawing.Icon GetSystemFileIcon(string FileName)
        {
            SHFILEINFO sfi = new SHFILEINFO();

            IntPtr rst = SHGetFileInfo(FileName, 0, ref sfi, (uint)Marshal.SizeOf(sfi), MetadataEditor.SystemIcons.SHGFI_ICON);
            // The icon is copied, so the shell's handle can be destroyed at once.
            Icon myIcon = (Icon)Icon.FromHandle(sfi.hIcon).Clone();
            DestroyIcon(sfi.hIcon);

            return myIcon;
        }
    }

    public class NumericComparer : IComparer
    {
        public NumericComparer()
        {
        }

        /// <summary>
        /// Two strings are ordered by StringLogicalComparer. For any pair where either argument is
        /// not a string, the result is -1, so x sorts before y whichever way round the pair is
        /// given.
        /// </summary>
        public int Compare(object x, object y)
        {
            if ((x is string) && (y is string))
            {
                return MetadataEditor.StringLogicalComparer.Compare((string)x, (string)y);
            }
            else
                return -1;
        }
    }

    /// <summary>
    /// Serialized as a certification root element. XmlSerializer writes the public fields and the
    /// password property, and leaves out the private fields.
    /// </summary>
    [XmlRootAttribute("certification", Namespace = "", IsNullable = false)]
    public class UserCertification
    {
        /// <summary>
        /// Points at this same instance, so Decrypt and Encrypt overwrite this object's own fields
        /// and return it rather than a copy.
        /// </summary>
        UserCertification _userCertifivation;

        public UserCertification()
        {
            _userCertifivation = this;
        }
        /// <summary>
        /// Not public, so it is never written to or read from the XML file.
        /// </summary>
        EncryptProvider EncObject = new EncryptProvider();

        public String userid;
        public String username;
        private String _password;
        public String expiredate;

        public void Save(string XMLFilePathName)
        {

            TextWriter textWriter = null;

            try
            {
                Type type = this.GetType();

                XmlSerializer serializer = new XmlSerializer(type);


                textWriter = new StreamWriter(XMLFilePathName);
                serializer.Serialize(textWriter, this);


            }
            finally
            {
                if (textWriter != null)
                    textWriter.Close();
            }

        }

        /// <summary>
        /// Returns a new instance built from the file rather than this one. If the first parse
        /// throws, the file is read again as raw text, stripped of characters that XML 1.0 does not
        /// allow, and parsed again. A failure on that second parse is thrown to the caller.
        /// </summary>
        public UserCertification Load(string XMLFilePathName)
        {

            UserCertification oUserCertification = this;

            TextReader textReader = null;

            try
            {
                Type type = oUserCertification.GetType();

                XmlSerializer mySerializer = new XmlSerializer(type);

                textReader = new StreamReader(XMLFilePathName);

                try
                {
                    oUserCertification = (UserCertification)mySerializer.Deserialize(textReader);
                }
                catch
                {

                    if (textReader != null)
                        textReader.Close();

                    textReader = new StreamReader(XMLFilePathName);

                    string remadeXML = textReader.ReadToEnd();

                    MemoryStream mstream = new MemoryStream();
                    try
                    {

                        // Writes all the good XML chars to the memory stream

                        TextWriter tw = new StreamWriter(mstream);

                        // Each UTF-16 unit is tested on its own, so surrogate halves (D800 to
                        // DFFF) fail both ranges and characters above FFFF are dropped as well. A
                        // stray U+0001, for example, is simply removed.
                        foreach (char c in remadeXML)
                        {
                            // Allowed Chars
                            // #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]

                            if (c == '\u0009' || c == '\r' || c == '\n' || ((c >= '\u0020') && (c <= '\ud7ff'))
                                  || ((c >= '\ue000') && (c <= '\ufffd')))
                            {
                                tw.Write(c);
                            }
                        }

                        tw.Flush();


                        // Writing left the position at the end of the stream, and without the
                        // rewind the serializer would find nothing to read.
                        mstream.Position = 0;
                        oUserCertification = (UserCertification)mySerializer.Deserialize(mstream);
                    }
                    finally
                    {
                        if (mstream != null)
                            mstream.Dispose();
                        mstream = null;
                    }
                }
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
            }

            return oUserCertification;
        }

        public string password

        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Decrypts the password, expiry date, user id and name in place and returns the same
        /// object, so the call can be chained after Load.
        /// </summary>
        public UserCertification Decrypt()
        {

            _userCertifivation._password = EncObject.Decrypt(_userCertifivation._password);
            _userCertifivation.expiredate = EncObject.Decrypt(_userCertifivation.expiredate);
            _userCertifivation.userid = EncObject.Decrypt(_userCertifivation.userid);
            _userCertifivation.username = EncObject.Decrypt(_userCertifivation.username);
            return _userCertifivation;
        }

        /// <summary>
        /// Replaces all four values with their encrypted form in place. Calling it twice encrypts
        /// the text that is already encrypted.
        /// </summary>
        public UserCertification Encrypt()
        {

            _userCertifivation._password = EncObject.Encrypt(_userCertifivation._password);
            _userCertifivation.expiredate = EncObject.Encrypt(_userCertifivation.expiredate);
            _userCertifivation.userid = EncObject.Encrypt(_userCertifivation.userid);
            _userCertifivation.username = EncObject.Encrypt(_userCertifivation.username);
            return _userCertifivation;

        }


    }
}
