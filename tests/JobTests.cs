/*
 * Drives the real game through Frame and checks one visible job per test: the start and end
 * images, moving the vehicle, falling targets, the score, death on overlap and quitting. Pixel
 * checks read the copy of the last drawn frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Galvinix.Tests
{
    // One test for each of the game's jobs.
    public class JobTests : GameTest
    {
        /// <summary>
        /// Colors expected at sampled pixels for the start image, the end image and the road
        /// background, compared exactly.
        /// </summary>
        static readonly Color Immin = new Color(0x10, 0x20, 0x60), Immfin = new Color(0x60, 0x10, 0x10), Sfondo = new Color(0x40, 0x40, 0x40);

        [Fact]
        public void StartShowsTheStartImageWithTheScoreHeldAtZero()
        {
            Assert.Equal(new Rectangle(0, 0, 900, 650), game.GraphicsDevice.Viewport.Bounds);
            Frame();
            Assert.Equal(0, Get<int>("screen"));
            Assert.Equal(0, Get<int>("punteggio"));
            Assert.Equal(Immin, game.At(450, 325));
        }

        [Fact]
        public void EnterShowsTheRoadTheTintedTargetsAndTheVehicle()
        {
            // Targets are spread 150 apart so each point sampled at offset 20, 30 falls inside its
            // own sprite.
            for (int a = 0; a < 3; a++)
                bersagli[a].posizione = new Vector2(300 + 150 * a, 100);
            nave.posizione.X = 200;
            Frame(Keys.Enter);
            Assert.Equal(1, Get<int>("screen"));
            Assert.Equal(Sfondo, game.At(50, 325));
            Assert.Equal(new[] { Color.Red, Color.Magenta, Color.Green }, System.Array.ConvertAll(bersagli[..3], b => game.At(b.posizione.X + 20, b.posizione.Y + 30)));
            Assert.Equal(Color.AliceBlue, game.At(nave.posizione.X + 20, nave.posizione.Y + 30));
        }

        [Fact]
        public void LeftAndRightMoveTheVehicle17Pixels()
        {
            float x = nave.posizione.X;
            Frame(Keys.Right);
            // Starting from x, one Right gives x + 17; two Lefts then give x + 17 - 34 = x - 17.
            Assert.Equal(x + 17, nave.posizione.X);
            Frame(Keys.Left);
            Frame(Keys.Left);
            Assert.Equal(x - 17, nave.posizione.X);
        }

        [Fact]
        public void TargetsFallAndComeBackAtTheTop()
        {
            Ogg b = bersagli[0];
            b.posizione = new Vector2(300, 100);
            Frame();
            Assert.Equal(new Vector2(300, 100 + b.velocita - 2), b.posizione);
            // Placed so one fall of velocita - 2 lands at 650 + 60 + 1, one past the last row that
            // stays put, which wraps the target to the top at an X from 285 to 935.
            b.posizione.Y = 650 + 60 - (b.velocita - 2) + 1;
            Frame();
            Assert.Equal(0, b.posizione.Y);
            Assert.InRange(b.posizione.X, 285, 935);
        }

        [Fact]
        public void ScoreGrowsBy10AFrameWhileTheVehicleIsAlive()
        {
            Frame(Keys.Enter);
            Frame();
            Frame();
            // Two playing frames give 20, so the Enter frame itself adds nothing; once the vehicle
            // is dead the score stops growing.
            Assert.Equal(20, Get<int>("punteggio"));
            nave.vivo = false;
            Frame();
            Assert.Equal(20, Get<int>("punteggio"));
        }

        [Fact]
        public void ATargetOnTheVehicleKillsItPast400()
        {
            Frame(Keys.Enter);
            bersagli[0].posizione = nave.posizione;
            Set("punteggio", 390);
            Frame();
            Assert.True(nave.vivo);
            Set("punteggio", 500);
            Frame();
            Assert.False(nave.vivo);
            Assert.Equal(Immfin, game.At(450, 325));
        }

        [Fact]
        public void EscapeClosesTheGame()
        {
            bool exiting = false;
            game.Exiting += delegate { exiting = true; };
            Frame(Keys.Escape);
            Assert.True(exiting);
        }
    }
}
