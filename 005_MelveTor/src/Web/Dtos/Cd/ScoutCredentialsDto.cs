/*
 * Username and password pair named for Scout.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class ScoutCredentialsDto
    {
        public String Username { get; set; }
        public String Password { get; set; }
    }
}
