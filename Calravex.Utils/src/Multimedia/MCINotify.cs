/*
 * Values are powers of two; Superseded takes 2 from its predecessor.
 */
namespace Calravex.Utils.Multimedia
{
    public enum MCINotify
    {
        Success = 1,
        Superseded,
        Aborted = 4,
        Failure = 8
    }
}
