/*
 * Entity for one uploaded image: its topic, the relative file path in source and a description.
 */
namespace my_project.Models
{
    public class collection
    {
        public int Id { get; set; }
        public string topic { get; set; }
        public string source { get; set; }
        public string description { get; set; }
    }
}
