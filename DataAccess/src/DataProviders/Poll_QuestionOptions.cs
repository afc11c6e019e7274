/*
 * One option of a poll question, held in Poll_QuestionItems.lstOptions; it starts unselected.
 */
namespace DataAccess.DataProviders
{
    public class Poll_QuestionOptions
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Grant { get; set; }

        public bool IsSelected { get; set; } = false;
    }
}
