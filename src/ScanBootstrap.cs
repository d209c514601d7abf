/*
 * Declares an empty class in the namespace that has no members and holds no state.
 */
namespace 扫码
{
    class ScanBootstrap
    {
    }
}
