using System;

namespace MelveTor.Web.Dtos.BL
{
  ///<summary>
  ///Represents an attachment to be created outside of Web.
  ///</summary>
  [Serializable]
  public class CreateAttachmentDto
  {
    ///<summary>
    ///Caption to be used for the attachment.
    ///</summary>
    public string Caption { get; set; }

    ///<summary>
    ///Description to be used for the attachment.
    ///</summary>
    public string Description { get; set; }

    ///<summary>
    ///Bytes which represent the file.
    ///</summary>
    public byte[] FileBytes { get; set; }

    ///<summary>
    ///Name of the file we are receiving
    ///</summary>
    public string FileName { get; set; }
  }
}
