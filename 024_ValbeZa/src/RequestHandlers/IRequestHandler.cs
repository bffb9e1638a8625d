/*
 * Contract with two hooks, one for requests and one for responses, both typed as
 * ChoopChatModel.RequestMessage.
 */
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;

namespace RequestHandlers
{
    internal interface IRequestHandler
    {
        void HandleRequest(ChoopChatModel.RequestMessage request);

        void HandleResponse(ChoopChatModel.RequestMessage response);
    }
}
