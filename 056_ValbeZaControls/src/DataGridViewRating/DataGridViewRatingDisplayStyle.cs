/*
 * Display choices for a rating grid cell, numbered 0 to 4.
 */
namespace ValbeZa.Controls.DataGridViewRating
{
    public enum DataGridViewRatingDisplayStyle
    {
        Rating = 0,
        Nothing = 1,
        Star = 2,
        Nickel = 3,
        Dime = 4,
    }
}
