/*
 * Loads DocumentUploadingEntity rows by column values and copies each column onto the property of
 * the same name.
 */
using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.DocumentUploading;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.DocumentUploading
{
    /// <summary>
    /// Uploaded documents as contract objects.
    /// </summary>
    public class DocumentUploadingEntityPO : DataAccessObject
    {
        public DocumentUploadingEntityPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<DocumentUploadingEntity> Read(Hashtable filter)
        {
            // Each filter key names a column, and a null column value leaves its property at the
            // default.
            return Read<DocumentUploadingEntity, GenericCollection<DocumentUploadingEntity>>(filter);
        }
    }
}
