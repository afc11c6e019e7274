using System;

namespace Customer_DataAccess.DataProviders
{
    /// <summary>
    /// One chat message; ViewCount holds how many times it was viewed.
    /// </summary>
    public class ChatMessageItems
    {
        public string Id { get; set; }
        public string ChatId { get; set; }
        public DateTime Date { get; set; }
        public string UserId { get; set; }
        public string Username { get; set; }
        public string MessageText { get; set; }
        public int ViewCount { get; set; }
    }
}
