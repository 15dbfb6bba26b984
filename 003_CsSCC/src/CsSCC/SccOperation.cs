/*
 * Numbers the source control operations consecutively, from Get as 0 to Option as 10.
 */
namespace CsSCC
{
    public enum SccOperation
    {
        Get       = 0,
        CheckOut  = 1,
        CheckIn   = 2,
        UndoCheckOut = 3,
        Add       = 4,
        Remove    = 5,
        Diff      = 6,
        History   = 7,
        Rename    = 8,
        Properties= 9,
        Option    = 10
    }
}
