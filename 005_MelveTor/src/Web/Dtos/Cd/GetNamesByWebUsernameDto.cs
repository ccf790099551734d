/*
 * Requests the names linked to a web username string.
 */
namespace MelveTor.Web.Dtos.Cd
{
	public class GetNamesByWebUsernameDto
	{
    #region Properties

    public string WebUsername { get; set; }

    #endregion
	}
}
