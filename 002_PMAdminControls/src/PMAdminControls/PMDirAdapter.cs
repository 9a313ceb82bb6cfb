/*
 * Turns directory objects into ListView rows and simple values. Each method does its lookup inside
 * a callback passed to IAdminManager.Call<IPMDirectory> and writes the result into a captured
 * local, which is returned after Call comes back. When the lookup finds nothing, that local keeps
 * its initial value: null, an empty string, the enum default, or -1. Rows have the localized type
 * text as the first column, followed by name, email address and description, with the unique
 * identifier stored in Tag so a selected row can be looked up again.
 */
#region USING_DIRECTIVES

using System;
using System.Windows.Forms;
using PMDirectoryLib;

#endregion

namespace PMAdminControls
{
    #region PMDIRADAPTER

    public static class PMDirAdapter
    {
        /// <summary>
        /// Returns null when no object matches strUID; otherwise it returns a single four-column
        /// row whose Tag is the strUID passed in.
        /// </summary>
        public static ListViewItem UserUidToListviewItem(string strUID, IAdminManager iAdminMgr)
        {
            ListViewItem lvi = null;

            iAdminMgr.Call<IPMDirectory>(iPMDir =>
            {
               IPMDirectoryObject iPMDirObject = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID);

                if (iPMDirObject != null)
                {
                    string strObjectType;
                    strObjectType = DirectoryTypeToString(iPMDirObject.Type);
                    lvi = new ListViewItem(strObjectType);
                    lvi.Tag = strUID;
                    lvi.SubItems.Add(iPMDirObject.Name);
                    lvi.SubItems.Add(iPMDirObject.EmailAddress);
                    lvi.SubItems.Add(iPMDirObject.Description);
                }
            });
            
            return lvi;
        }

        /// <summary>
        /// The array is sized to the collection's Count before it is filled by index. A null
        /// collection yields null, while an empty one yields an empty array, so callers must handle
        /// both cases.
        /// </summary>
        public static ListViewItem[] GetAllDirObjectsByName(string strName, string strDesc,bool bCustom, IAdminManager iAdminMgr)
        {

            ListViewItem[] alvi = null;

            iAdminMgr.Call<IPMDirectory>(iPMDir =>
            {
                IPMDirectoryObjects iPMDirObjects = (IPMDirectoryObjects)iPMDir.GetObjects(strName, strDesc, bCustom);

                if (iPMDirObjects != null)
                {
                    alvi = new ListViewItem[iPMDirObjects.Count];

                    for (int i = 0; i < iPMDirObjects.Count; i++)
                    {
                        IPMDirectoryObject iPMDirObject = (IPMDirectoryObject)iPMDirObjects.Object(i);
                        string strObjectType;
                        strObjectType = DirectoryTypeToString(iPMDirObject.Type);

                        alvi[i] = new ListViewItem(strObjectType);
                        // Tag holds the identifier reported by the directory object, so rows here
                        // can be fed back into the UID-based methods.
                        alvi[i].Tag = iPMDirObject.UniqueIdentifier;
                        alvi[i].SubItems.Add(iPMDirObject.Name);
                        alvi[i].SubItems.Add(iPMDirObject.EmailAddress);
                        alvi[i].SubItems.Add(iPMDirObject.Description);
                    }
                }
            });
            
            return alvi;
        }

        /// <summary>
        /// Maps the five known object types to localized resource strings; any other value maps to
        /// the UNKNOWN resource.
        /// </summary>
        private static string DirectoryTypeToString(EObjectTypes eObjectType)
        {
            switch (eObjectType)
            {
                case EObjectTypes.EUser: return Properties.Resources.OBJECT_TYPE_USER;
                case EObjectTypes.EGroup: return Properties.Resources.OBJECT_TYPE_GROUP;
                case EObjectTypes.EContact: return Properties.Resources.OBJECT_TYPE_CONTACT;
                case EObjectTypes.EPublicFolder: return Properties.Resources.OBJECT_TYPE_PUBLICFOLDER;
                case EObjectTypes.EDynamicDistribution: return Properties.Resources.OBJECT_TYPE_DYNDISTLIST;
                                    
                default: return Properties.Resources.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the object's Name, or an empty string when no object matches strUID.
        /// </summary>
        public static string UserUidToString(string strUID, IAdminManager iAdminMgr)
        {
            string strReturn = "";

            iAdminMgr.Call<IPMDirectory>(iPMDir =>
            {
                IPMDirectoryObject iPMDirObject = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID);

                if (iPMDirObject != null)
                {
                    strReturn = ((IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID)).Name;
                }
            });
            
            return strReturn;
        }

        /// <summary>
        /// new EObjectTypes() is the enum's default value, and it is returned unchanged when no
        /// object matches, so a caller cannot tell "not found" from a real object of that default
        /// type.
        /// </summary>
        public static EObjectTypes GetObjectTypeByUID(string strUID, IAdminManager iAdminMgr)
        {
            EObjectTypes octype = new EObjectTypes();

            iAdminMgr.Call<IPMDirectory>(iPMDir =>
            {
                IPMDirectoryObject iPMDirObject = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID);

                if (iPMDirObject != null)
                {
                    octype = iPMDirObject.Type;
                }
            });
            
            return octype;
        }

        /// <summary>
        /// Returns the member count only for groups. It returns -1 when the object is missing, is
        /// not a group, or its Members is null. Count is read after Call returns, using the
        /// collection captured inside the callback.
        /// </summary>
        public static int GetObjectMembersCount(string strUID, IAdminManager iAdminMgr)
        {
            IPMDirectoryObjects MemberObjects = null;

            iAdminMgr.Call<IPMDirectory>(iPMDir =>
            {
                IPMDirectoryObject iPMDirObject = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID);
                if (iPMDirObject != null)
                {
                    if (iPMDirObject.Type == EObjectTypes.EGroup)
                    {
                        MemberObjects = (IPMDirectoryObjects)iPMDirObject.Members;
                    }
                }
            });
            
            if (MemberObjects != null)
                return MemberObjects.Count;
            else
                return -1;
        }
    }
        
    #endregion

}
