// Small working replacement for outside code that src/ imports: the state of a movie sent to a contact.
namespace Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser
{
    public enum UserPropagatedItemState
    {
    }
}
