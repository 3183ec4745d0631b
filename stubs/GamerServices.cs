// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in services), which
// MonoGame does not ship. The game only names the namespace in a using line and calls none of it,
// so this file declares the namespace and nothing else.
namespace Microsoft.Xna.Framework.GamerServices
{
}
