using System;
using System.Collections.Generic;
using System.Reflection;
using Galvinix;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// One Game in the process at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galvinix.Tests
{
    // Runs the real Game1 under Xvfb one frame at a time (Update, then Draw), with the content its
    // project builds; keys go in as SDL would put them, and the private state is read by reflection.
    public abstract class GameTest : IDisposable
    {
        protected readonly Seen game = new Seen();

        protected GameTest()
        {
            game.IsFixedTimeStep = false;
            Frame();
        }

        public void Dispose() { game.Dispose(); }

        protected void Frame(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
            game.RunOneFrame();
        }

        protected T Get<T>(string name) { return (T)Field(name).GetValue(game); }
        protected void Set(string name, object value) { Field(name).SetValue(game, value); }
        static FieldInfo Field(string name) { return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance); }

        protected Ogg nave { get { return Get<Ogg>("nave"); } }
        protected Ogg[] bersagli { get { return Get<Ogg[]>("bersagli"); } }
    }

    // Game1 keeping a copy of each frame it draws, to tell which image shows where.
    public class Seen : Game1
    {
        readonly Color[] frame = new Color[900 * 650];

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            GraphicsDevice.GetBackBufferData(frame);
        }

        public Color At(float x, float y) { return frame[(int)y * 900 + (int)x]; }
    }
}
