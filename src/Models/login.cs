/*
 * Entity read at login; password holds a hash that is compared using Crypto.VerifyHashedPassword.
 */
using System.ComponentModel.DataAnnotations;

namespace my_project.Models
{
    public class login
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string password { get; set; }
    }
}
