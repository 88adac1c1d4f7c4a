/*
 * Declares an empty public class with no members, fields or behavior.
 */
namespace EdsNIFParseMAUI;
public class PlatformClass1
{
}
