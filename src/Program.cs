/*
 * Grants the built-in Users group full control over the working directory once the expected
 * executable is found there. Both allow rules go into one access list, which is written back in a
 * single call.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace FixPermissions
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            if (!File.Exists(Environment.CurrentDirectory + "\\iw4mp.exe"))
            {
                MessageBox.Show("IW4MP does not exist!");
                // After the message box closes, this loop keeps the process running forever
                // instead of exiting.
                while (true)
                {
                    Thread.Sleep(1);
                }
            }
            FileSystemRights rights = FileSystemRights.FullControl;
            var rule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), rights, AccessControlType.Allow);
            var directory = new DirectoryInfo(Environment.CurrentDirectory);
            var accessControl = directory.GetAccessControl(AccessControlSections.Access);
            accessControl.AddAccessRule(rule);
            InheritanceFlags iflags = InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit;
            // InheritOnly keeps this rule off the directory itself so that it reaches only child
            // files and folders.
            rule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, new SecurityIdentifier("S-1-0-0")), rights, iflags, PropagationFlags.InheritOnly, AccessControlType.Allow);
            accessControl.AddAccessRule(rule);
            // Nothing changes on disk until this call writes back the edited rules.
            directory.SetAccessControl(accessControl);
        }
    }
}
