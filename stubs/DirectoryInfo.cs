// Stand-in for a folder's Windows permissions, which Mono can't read or change outside Windows:
// it keeps the folder's access rules as SDDL in a file beside it, named <folder>.acl.
using System.IO;
using System.Security.AccessControl;

namespace FixPermissions
{
    internal class DirectoryInfo
    {
        private readonly string aclPath;

        public DirectoryInfo(string path)
        {
            aclPath = path + ".acl";
        }

        public DirectorySecurity GetAccessControl(AccessControlSections includeSections)
        {
            var security = new DirectorySecurity();
            if (File.Exists(aclPath))
            {
                security.SetSecurityDescriptorSddlForm(File.ReadAllText(aclPath), includeSections);
            }
            return security;
        }

        public void SetAccessControl(DirectorySecurity security)
        {
            File.WriteAllText(aclPath, security.GetSecurityDescriptorSddlForm(AccessControlSections.Access));
        }
    }
}
