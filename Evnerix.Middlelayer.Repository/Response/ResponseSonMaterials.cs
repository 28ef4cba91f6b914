using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A child material of a product structure; structureid is the structure row.
    /// </summary>
    public class ResponseSonMaterials : ResponseTrMaterial
    {
        public int structureid { get; set; }
    }
}
