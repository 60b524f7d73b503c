/*
 * Registered user entity whose validation rules sit in memberMetaData. MetadataType links the two
 * classes, and the rules are matched to member's properties by name.
 */
using System.ComponentModel.DataAnnotations;

namespace my_project.Models
{
    [MetadataType(typeof(memberMetaData))]
    public partial class member
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string password { get; set; }
        public string dob { get; set; }
        public string gender { get; set; }
    }
    public class memberMetaData
    {
        public int Id { get; set; }
        [Required(ErrorMessage = "Please Enter Name")]
        public string name { get; set; }
        [Required(ErrorMessage = "Please Enter a Valid Email Address")]
        [DataType(DataType.EmailAddress)]
        public string email { get; set; }
        [DataType(DataType.Password)]
        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        public string password { get; set; }
        public string dob { get; set; }
        public string gender { get; set; }
    }

}
