/*
 * Runs a vertical scroller in which the player steers a sprite left and right while three targets
 * fall and wrap back to the top. Each frame, Update advances the background offset, the score, the
 * ship and the targets, and marks the ship dead when a target overlaps it. Draw then renders
 * either the start image or the playing field from that shared state, and switches screens when
 * Enter is held. inSchermo keeps positions in range, collisione tests overlaps and disegnatore
 * draws each sprite. Score and scroll speed rise together, because higher scores add extra offset
 * per frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Galvinix
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        int punteggio;
        SpriteFont font;

        Ogg nave = new Ogg();
        Ogg sfondo = new Ogg();
        Ogg sfonpunt = new Ogg();
        /// <summary>
        /// Only slots 0 to 2 are filled in LoadContent and every loop stops at 3, so the remaining
        /// slots stay null.
        /// </summary>
        Ogg[] bersagli = new Ogg[10];
        Ogg[] strada = new Ogg[9];
        Ogg immfin = new Ogg();
        Ogg immin = new Ogg();
        /// <summary>
        /// 0 shows the start image and 1 the playing field; Draw moves from 0 to 1 when Enter is
        /// held.
        /// </summary>
        int screen = 0;

        Random random = new Random();
        
        KeyboardState tastiera = new KeyboardState();
        KeyboardState tastieraPrecedente = new KeyboardState();
        
        /// <summary>
        /// Vertical offset of the scrolling background in pixels, which Update keeps between 0 and
        /// the viewport height.
        /// </summary>
        int y_background = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            punteggio = 0;
            // inSchermo and the target spawn read PreferredBackBufferHeight, so changing 650 also
            // moves the point where sprites wrap.
            graphics.PreferredBackBufferWidth = 900;
            graphics.PreferredBackBufferHeight = 650; 
            graphics.ApplyChanges();
            
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("gameFont");

            sfondo.texture = Content.Load<Texture2D>("sfondo");
            sfondo.posizione = new Vector2(0, 0);

            immfin.texture = Content.Load<Texture2D>("immfin");
            immfin.posizione = new Vector2(0, 0);

            immin.texture = Content.Load<Texture2D>("immin");
            immin.posizione = new Vector2(0, 0);
            
            // The ship reuses the target texture, so collisione compares boxes of the same size.
            nave.texture = Content.Load<Texture2D>("bersagli");
            nave.posizione = new Vector2(505, 585);
            nave.origine = new Vector2(0, 0);
            nave.colore = Color.AliceBlue;
            nave.vivo = true;

            for (int a = 0 ; a < 3 ; a++)
                {    
                    bersagli[a] = new Ogg();
                    bersagli[a].texture = Content.Load<Texture2D>("bersagli");

                    bersagli[a].origine = new Vector2(0, 0);
                    // X falls in [270, 900) and Y in [0, 650), so a target can start anywhere down
                    // the screen.
                    bersagli[a].posizione = new Vector2((float)(270 + (random.NextDouble() *630)) ,(float)(random.NextDouble() * graphics.PreferredBackBufferHeight));
                    bersagli[a].direzione = nave.direzione;
                    // Random.Next excludes its upper bound, giving 5 to 19; Update subtracts 2, so
                    // targets fall 3 to 17 pixels per frame.
                    bersagli[a].velocita = random.Next(5, 20);
                    bersagli[a].vivo = true;
                }

                bersagli[0].colore = Color.Red;
                bersagli[1].colore = Color.Magenta;
                bersagli[2].colore = Color.Green;
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Draws a sprite at its position at its texture's own size, rotated by direzione about
        /// origine, at layer depth 1; it must run between spriteBatch.Begin and End.
        /// </summary>
        public void disegnatore (Ogg x)
        {
            Rectangle r = new Rectangle((int)x.posizione.X, (int)x.posizione.Y, x.texture.Width, x.texture.Height);
            spriteBatch.Draw(x.texture, r, null, x.colore, x.direzione, x.origine, SpriteEffects.None, 1);
        }

        /// <summary>
        /// Pulls a sprite back into the play area by editing its position in place, and reports
        /// whether anything changed; Update ignores the result. A sprite that has gone below the
        /// bottom edge by more than its own height reappears at the top at a random X in [285,
        /// 935).
        /// </summary>
        public bool inSchermo(Ogg x)
        {
            bool spostato = false;

            // For example, the ship at X 110 moving left by 17 reaches 93 and is put back at 400.
            if (x.posizione.X < 100)
            {
                x.posizione.X = 400;
                spostato = true;
            }

            if (x.posizione.Y < 0)
            {
                x.posizione.Y = graphics.PreferredBackBufferHeight;
                spostato = true;
            }


            if (x.posizione.X > 735)
            {
                x.posizione.X = 735;
                spostato = true;
            }

            if (x.posizione.Y > (graphics.PreferredBackBufferHeight + x.texture.Height))
            {
                x.posizione.Y = 0;
                x.posizione.X = (float)(285 + (random.NextDouble() *650));
                spostato = true;
            }

            return spostato;

        }

        /// <summary>
        /// Tests axis-aligned overlap of the two texture-sized boxes at their positions; rotation
        /// and origin are not taken into account.
        /// </summary>
        public bool collisione (Ogg x, Ogg y)
        {
            Rectangle one = new Rectangle((int)x.posizione.X, (int)x.posizione.Y, x.texture.Width, x.texture.Height);
            Rectangle two = new Rectangle((int)y.posizione.X, (int)y.posizione.Y, y.texture.Width, y.texture.Height);

            return one.Intersects(two);
        }

        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
            {

                this.Exit();
            }

            bool nessunoVivo;
            tastiera = Keyboard.GetState();

            // Base scroll of 10 pixels per frame.
            y_background += 10;
            
            // The offset is never negative, so the score grows by 10 every frame
            // while the vehicle is alive.
            if (y_background >= 0 && nave.vivo == true)
                punteggio = punteggio + 10;
            
            // The bonuses add up: above 25000 the offset moves 10+11+12 = 33 pixels per frame, and
            // above 60000 it moves 91.
            if (punteggio > 10000)
                y_background = y_background + 11;
            if (punteggio > 20000)
                y_background = y_background + 12;
            if (punteggio > 30000)
                y_background = y_background + 13;
            if (punteggio > 40000)
                y_background = y_background + 14;
            if (punteggio > 50000)
                y_background = y_background + 15;
            if (punteggio > 60000)
                y_background = y_background + 16;
            // The modulo keeps the offset in [0, viewport height) after the speed bonuses, so the
            // two background copies always cover the screen.
            y_background %= GraphicsDevice.Viewport.Height;

            

            // Holding both keys leaves the ship in place, since each key moves it 17 pixels.
            if (tastiera.IsKeyDown(Keys.Left))
            {
                nave.posizione.X = nave.posizione.X - 17;
            }
           
            if (tastiera.IsKeyDown(Keys.Right))
            {
                nave.posizione.X = nave.posizione.X + 17;
            }

            inSchermo(nave);

            // nessunoVivo ends true only if no target is alive, which closes the game.
            nessunoVivo = true;
            for (int a = 0 ; a < 3 ; a++)
            {
                 if (bersagli[a].vivo == true)
                {
                    bersagli[a].posizione.Y = bersagli[a].posizione.Y + (bersagli[a].velocita - 2);
                    inSchermo(bersagli[a]);
                    nessunoVivo = false;
                }
            }

            for (int a = 0 ; a < 3 ; a++)
            {
                // Collisions count only past 400 points; since Draw zeroes the score on the start
                // screen, this gives 41 frames of grace after Enter.
                if (bersagli[a].vivo == true && punteggio > 400)
                {
                    if (collisione(bersagli[a],nave) == true)
                    {
                        // A dead ship stops scoring and brings up the end image, but movement and
                        // scrolling go on.
                        nave.vivo = false;
                        
                    }
                }
            }

            if (nessunoVivo == true) { this.Exit(); }

            tastieraPrecedente = tastiera;
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            
            spriteBatch.Begin();
            // Enter is checked against the keyboard state captured by the latest Update.
            if (screen == 0)
            {
                disegnatore(immin);
                // Holding the score at 0 here means scoring only starts once play begins.
                punteggio = 0;

                if (tastiera.IsKeyDown(Keys.Enter)) { screen++;}
                
                for (int a = 0; a < 3; a++)
                {
                    if (bersagli[a].vivo == true)
                    {
                        if (collisione(bersagli[a], nave) == true)
                        {
                            nave.vivo = true;
                         }
                    }
                }
            }
            if (screen == 1)
            {
                Viewport v = GraphicsDevice.Viewport;
                
                // The second copy sits one screen height above the first, so at offset 200 they
                // span 200 to 850 and -450 to 200, covering the whole view as it scrolls down.
                Rectangle fancy_back = new Rectangle(0, this.y_background, v.Width, v.Height);
                spriteBatch.Draw(sfondo.texture, fancy_back, null, sfondo.colore, sfondo.direzione, sfondo.origine, SpriteEffects.None, 1);
                
                Rectangle fancy_back2 = new Rectangle(0, this.y_background - v.Height, v.Width, v.Height);
                spriteBatch.Draw(sfondo.texture, fancy_back2, null, sfondo.colore, sfondo.direzione, sfondo.origine, SpriteEffects.None, 1);

                for (int a = 0; a < 3; a++)
                {
                    if (bersagli[a].vivo == true) disegnatore(bersagli[a]);
                }
                
                disegnatore(nave);
            }

            // Drawn after the field so the end image covers it; it also appears on screen 0 if the
            // ship is dead.
            if (nave.vivo == false) { disegnatore(immfin); }

            // Drawn last in the batch, so the score text appears above every sprite.
            spriteBatch.DrawString(font, "$CORE: " + punteggio, new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X, GraphicsDevice.Viewport.TitleSafeArea.Y), Color.White);

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
