// Stand-in for the DPSF particle system base class: keeps what callers set and read, draws nothing.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DPSF
{
    public class DefaultParticleSystem
    {
        public Game Game;
        public GraphicsDevice GraphicsDevice;
        public ContentManager ContentManager;
        public SpriteBatch SpriteBatch;
        public ParticleEmitter Emitter = new ParticleEmitter();
        public Vector3 CameraPosition;
        public Matrix World = Matrix.Identity;
        public Matrix View = Matrix.Identity;
        public Matrix Projection = Matrix.Identity;
        public string TextureAssetName;

        public DefaultParticleSystem(Game game)
        {
            Game = game;
        }

        public void AutoInitialize(GraphicsDevice graphicsDevice, ContentManager contentManager, SpriteBatch spriteBatch)
        {
            GraphicsDevice = graphicsDevice;
            ContentManager = contentManager;
            SpriteBatch = spriteBatch;
        }

        public void SetWorldViewProjectionMatrices(Matrix world, Matrix view, Matrix projection)
        {
            World = world;
            View = view;
            Projection = projection;
        }

        public void SetTexture(string textureAssetName)
        {
            TextureAssetName = textureAssetName;
        }

        /// <summary>
        /// The body is empty in this stub, so no particles are emitted or moved, unlike DPSF, where
        /// Update advances the particles.
        /// </summary>
        public void Update(float elapsedSeconds)
        {
        }

        /// <summary>
        /// Nothing is drawn in this stub, unlike DPSF, which renders the particles here.
        /// </summary>
        public void Draw()
        {
        }
    }
}
