
/*
 * Describes one default document: how it is filed and whether an attachment is required.
 */
namespace MelveTor.Web.Dtos.BL
{
  [System.Serializable]
  public class DefaultDocumentDto
  {
    public bool AttachmentRequired {get; set;}
    public string FiledAs {get;set;}
  }
}
