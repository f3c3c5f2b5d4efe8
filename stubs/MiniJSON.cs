// Stand-in for the MiniJSON parser: the leaderboard scripts import its namespace and call nothing in
// it, so it holds one empty internal class only to make the namespace exist.
namespace MiniJSON
{
	internal static class Json
	{
	}
}
