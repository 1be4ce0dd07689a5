/*
 * A reply body that pairs a numeric Id with a Message text.
 */
namespace WebApi.Model.POS
{
    public class ResponseModel
    {
        public int Id { get; set; }
        public string Message { get; set; }
    }
}
