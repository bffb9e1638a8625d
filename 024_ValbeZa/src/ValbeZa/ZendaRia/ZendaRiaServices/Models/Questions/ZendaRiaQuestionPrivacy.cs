/*
 * Question privacy with fixed values; Public is 0, so an unset privacy reads as Public.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;

internal enum ZendaRiaQuestionPrivacy
{
    Public = 0,
    Private = 1
}
