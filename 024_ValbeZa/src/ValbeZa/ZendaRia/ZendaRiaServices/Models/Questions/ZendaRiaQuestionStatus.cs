/*
 * Question states with fixed values; Pending is 0, so an unset status reads as Pending.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;

internal enum ZendaRiaQuestionStatus
{
    Pending = 0,
    Answered = 1,
    Canceled = 2
}
