// Stand-in for the Boo runtime's namespace.
namespace Boo.Lang
{
}
