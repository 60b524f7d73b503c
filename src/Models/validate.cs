/*
 * Empty class that names member as its metadata type; it declares no properties for the attributes
 * to apply to.
 */
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace my_project.Models
{
    [MetadataType(typeof(member))]
    public class validate
    {
    }
}
