/*
 * Pairs two label-and-field display items, HeaderOne and HeaderTwo, that together form a details
 * header.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class DetailsHeaderDto
    {
        #region Properties

        public DisplayItemDto HeaderOne { get; set; }

        public DisplayItemDto HeaderTwo { get; set; }

        #endregion
        
    }
}
