/*
 * Holds one pending upload: the site address, the local file to send, and the tree node standing
 * for that site.
 */
using System;
using System.Windows.Forms;

namespace norleVo.Designer
{
    public class UploadDetails
    {
        public Uri UploadSite;
        public string LocalFile;

        public TreeNode SiteNode;

        public UploadDetails(Uri site, string localFile, TreeNode siteNode)
        {
            UploadSite = site;
            LocalFile = localFile;
            SiteNode = siteNode;
        }
    }
}
