/*
 * Entity for one free-text memory entry, saved by userController.saveText.
 */
namespace my_project.Models
{
    public class memory
    {
        public int Id { get; set; }
        public string memory1 { get; set; }
    }
}
