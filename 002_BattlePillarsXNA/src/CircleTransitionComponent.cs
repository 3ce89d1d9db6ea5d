using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
}
