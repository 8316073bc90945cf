/*
 * Extension methods on Connect that build fixed field mappings for notes and attachments and
 * derive queue keys from the connect's Id. Both mapping builders return a new MappingItem array on
 * each call, stamping every item with the connect's CurrentMappingId, or Guid.Empty when that is
 * null. The string constants name the external fields those mappings use.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using ZALNETIA.Common.Domain.Connector.Constants;
  using System;
  using System.Collections.Generic;

  public static class ConnectExtension
  {
    public const string NotePresentCommentIds = "commentIds";
    public const string NoteUserInfoExternalFieldName = "updateAuthorEmail";
    public const string NoteDescriptionExternalFieldName = "body";
    public const string AttachmentUserInfoExternalFieldName = "authorEmail";
    public const string AttachmentFileNameExternalFieldName = "filename";

    public static IEnumerable<MappingItem> NotesFieldMappings(this Connect connect)
    {
      var id = connect.CurrentMappingId ?? Guid.Empty;

      // Three items in fixed order: the updating user, the rich-text description, then the
      // comment-id list, whose internal and external names are both commentIds.
      return new MappingItem[]
      {
        new MappingItem()
        {
          FieldType = ConvertableFieldType.UserInfo,
          InternalFieldName = "UpdateUserId",
          ExternalFieldName = NoteUserInfoExternalFieldName,
          MappingId = id
        },
        new MappingItem()
        {
          FieldType = ConvertableFieldType.RichText,
          InternalFieldName = "Description",
          ExternalFieldName = NoteDescriptionExternalFieldName,
          MappingId = id
        },
        new MappingItem()
        {
          FieldType = ConvertableFieldType.Unknown,
          InternalFieldName = NotePresentCommentIds,
          ExternalFieldName = NotePresentCommentIds,
          MappingId = id
        },
      };
    }

    public static IEnumerable<MappingItem> AttachmentsFieldMappings(this Connect connect)
    {
      var id = connect.CurrentMappingId ?? Guid.Empty;

      // Two items: the updating user, then the file name as a plain string.
      return new MappingItem[]
      {
        new MappingItem()
        {
          FieldType = ConvertableFieldType.UserInfo,
          InternalFieldName = "UpdateUserId",
          ExternalFieldName = AttachmentUserInfoExternalFieldName,
          MappingId = id
        },
        new MappingItem()
        {
          FieldType = ConvertableFieldType.String,
          InternalFieldName = "FileName",
          ExternalFieldName = AttachmentFileNameExternalFieldName,
          MappingId = id
        }
      };
    }

    public static string GenerateQueueKey(this Connect connect, bool isAttachementQueue)
    {
      // The attachment key is the Id string followed by a space and "attachments", so the two
      // queues of one connect never share a key.
      if (isAttachementQueue)
        return connect.Id.ToString() + " attachments";
      return connect.Id.ToString();
    }
  }
}
