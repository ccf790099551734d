/*
 * Simple MAPI recipient classes: originator 0, then to 1, cc 2 and bcc 3.
 */
namespace MelveTor.Tools
{
    internal enum HowTo : int
    {
        MAPI_ORIG = 0, MAPI_TO, MAPI_CC, MAPI_BCC
    }
}
