/*
 * Registers two-way AutoMapper maps between Comment and CommentDTO, matching same-named members by
 * AutoMapper convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class CommentProfile : Profile
    {
        public CommentProfile()
        {
            this.CreateMap<Comment, CommentDTO>();
            this.CreateMap<CommentDTO, Comment>();
        }
    }
}
