/*
 * Calls the game's helpers inSchermo and collisione directly on the vehicle and targets, and runs
 * single frames for rules that live in Update, such as revival on the start screen and how the
 * scroll step depends on the score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Galvinix.Tests
{
    // The rules the jobs rest on.
    public class RuleTests : GameTest
    {
        /// <summary>
        /// Off the left the vehicle is pushed to X 400, off the right to 735, and above the top it
        /// moves to Y 650; each of these returns true.
        /// </summary>
        [Theory]
        [InlineData(50, 300, 400, 300)]
        [InlineData(800, 300, 735, 300)]
        [InlineData(400, -5, 400, 650)]
        public void InSchermoPutsBackWhatLeavesTheRoad(float x, float y, float toX, float toY)
        {
            nave.posizione = new Vector2(x, y);
            Assert.True(game.inSchermo(nave));
            Assert.Equal(new Vector2(toX, toY), nave.posizione);
        }

        [Fact]
        public void InSchermoSendsWhatPassesTheBottomBackToTheTop()
        {
            nave.posizione = new Vector2(400, 650 + 60);
            Assert.False(game.inSchermo(nave));
            // At Y 710 nothing changes and it returns false; 711 wraps to the top.
            nave.posizione.Y++;
            Assert.True(game.inSchermo(nave));
            Assert.Equal(0, nave.posizione.Y);
            Assert.InRange(nave.posizione.X, 285, 935);
        }

        [Fact]
        public void CollisioneTellsMeetingFromApartRectangles()
        {
            Ogg b = bersagli[0];
            b.posizione = nave.posizione + new Vector2(39, 59);
            Assert.True(game.collisione(b, nave));
            b.posizione.X++;
            Assert.False(game.collisione(b, nave));
        }

        [Fact]
        public void TheStartScreenRevivesTheVehicleOnAnOverlap()
        {
            nave.vivo = false;
            bersagli[0].posizione = nave.posizione;
            Frame();
            Assert.True(nave.vivo);
        }

        /// <summary>
        /// Below 10000 the step is 10; at 60000 the extra amounts 11 to 16 all add on, giving 91.
        /// </summary>
        [Theory]
        [InlineData(9990, 10)]
        [InlineData(60000, 10 + 11 + 12 + 13 + 14 + 15 + 16)]
        public void ScrollBonusesStackPast10000(int punteggio, int y)
        {
            Frame(Keys.Enter);
            Set("punteggio", punteggio);
            Set("y_background", 0);
            Frame();
            Assert.Equal(y, Get<int>("y_background"));
        }
    }
}
