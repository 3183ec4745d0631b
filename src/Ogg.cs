/*
 * Holds one sprite's texture, position, rotation, speed, tint and alive flag in public fields,
 * which Game1 reads and writes directly, changing position components in place.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Galvinix
{
    public class Ogg
    {
        public Texture2D texture = null;
        public Vector2 posizione = Vector2.Zero;
        public float direzione = 0.0f;
        public float velocita = 0.0f;
        public Vector2 origine = Vector2.Zero;
        public Color colore = Color.White;
        public bool vivo = false;
        public int vite = 2;
    }
}
