/*
 * Holds one board's numeric id, self link, name and type, with an explicit empty constructor and
 * no other behaviour.
 */
using ServiceStack;
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO
{
    public class BoardDTO
    {
        public int Id { get; set; }
        public Uri Self { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

        public BoardDTO()
        {
        }
    }
}
