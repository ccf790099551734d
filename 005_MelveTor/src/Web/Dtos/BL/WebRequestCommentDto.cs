/*
 * One comment on a web request, tied to it by WebRequestGuid, with creation and modification
 * times. The admin, modified and message-read flags are stored as short values rather than bool.
 */
using System;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class WebRequestCommentDto
  {
    public Guid Guid { get; set; }
    public DateTime DateTimeCreated { get; set; }
    public DateTime DateTimeModified { get; set; }
    public Guid WebRequestGuid { get; set; }
    public string Comment { get; set; }
    public short IsAdminComment { get; set; }
    public short IsModified { get; set; }
    public short WebRequestType { get; set; }
    public short IsMessageRead { get; set; }
  }
}
