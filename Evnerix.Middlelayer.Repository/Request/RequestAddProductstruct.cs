/*
 * Pairs an Id with an ItemId and an integer ItemCount, with no validation.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddProductstruct
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public int ItemCount { get; set; }
    }
}
