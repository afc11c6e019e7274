/*
 * Holds one poll question. The grant fields MinGrant, MaxGrant and SelectedGrant are strings, so
 * any numeric comparison needs parsing first.
 */
using System.Collections.Generic;

namespace DataAccess.DataProviders
{
    public class Poll_QuestionItems
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string QuestionType { get; set; }
        public string GrantType { get; set; }
        public string MinGrant { get; set; }
        public string MaxGrant { get; set; }
        public string SelectedGrant { get; set; }
        public string AnswerText { get; set; }
        /// <summary>
        /// Not initialised, so it is null until assigned; check it before iterating.
        /// </summary>
        public List<Poll_QuestionOptions> lstOptions { get; set; }

    }
}
