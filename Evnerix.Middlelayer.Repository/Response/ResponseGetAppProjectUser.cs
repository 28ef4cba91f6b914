/*
 * Carries one project member for the app. Every field has a default, so an unfilled entry reads as
 * id 0, empty strings and not selected.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetAppProjectUser
    {
        public int employee_id { get; set; } = 0;

        public string name { get; set; } = string.Empty;

        public string position { get; set; } = string.Empty;

        public string phonetic { get; set; } = string.Empty;

        public string remark { get; set; } = string.Empty;

        public bool selected { get; set; } = false;
    }
}
