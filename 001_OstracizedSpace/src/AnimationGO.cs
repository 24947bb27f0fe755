using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SynapseGaming.LightingSystem.Rendering;
using XNAnimation;
using XNAnimation.Controllers;

namespace OstracizedSpace
{
    /// <summary>
    /// An animated character: a skinned model, the controller that plays its clips, and the
    /// scene object that places it. Callers set position, Rotation and scale, and Update advances
    /// the clip and rebuilds the world matrix from them.
    /// </summary>
    public class AnimationGO
    {
        public SgMotion.SkinnedModel skinnedModel;
        public AnimationController animationController;
        //The skinned body has no plain mesh of its own, so the scene object is made without one
        public SceneObject AnimationSceneObject;

        public Vector3 position;
        public Vector3 Rotation;
        public Vector3 scale = Vector3.One;

        //Box of the body: bbOffset from position to the box centre, bbSize its full size
        public Vector3 bbSize;
        public Vector3 bbOffset;

        /// <summary>
        /// Starts the "Idle" clip when the model has one, otherwise its first clip, so a clip is
        /// playing from the start.
        /// </summary>
        public AnimationGO(SgMotion.SkinnedModel model)
        {
            skinnedModel = model;
            AnimationSceneObject = new SceneObject((Model)null);
            animationController = new AnimationController(model);

            AnimationClip idleClip;
            if (model.AnimationClips.TryGetValue("Idle", out idleClip))
            {
                animationController.StartClip(idleClip);
            }
            else
            {
                foreach (AnimationClip clip in model.AnimationClips.Values)
                {
                    animationController.StartClip(clip);
                    break;
                }
            }
        }

        /// <summary>
        /// The axis-aligned box centred at position + bbOffset, bbSize across. For example, a
        /// bbSize of (5,10,5) and a bbOffset of (0,10,0) at the origin gives a min of (-2.5,5,-2.5)
        /// and a max of (2.5,15,2.5).
        /// </summary>
        public BoundingBox BoundingBox
        {
            get
            {
                Vector3 centre = position + bbOffset;
                return new BoundingBox(centre - bbSize / 2.0f, centre + bbSize / 2.0f);
            }
        }

        /// <summary>
        /// Switches to the named clip over the blend time.
        /// </summary>
        public void PlayAnimation(string clipName, TimeSpan blendTime)
        {
            animationController.CrossFade(skinnedModel.AnimationClips[clipName], blendTime);
        }

        /// <summary>
        /// Advances the clip by the time of this frame and places the body: rotated about Y, X
        /// and Z, then scaled, then moved to position.
        /// </summary>
        public void Update()
        {
            animationController.Update(Engine.globalUpdateTime.ElapsedGameTime, Matrix.Identity);

            AnimationSceneObject.World = Matrix.CreateRotationY(Rotation.Y) *
                                         Matrix.CreateRotationX(Rotation.X) *
                                         Matrix.CreateRotationZ(Rotation.Z) *
                                         Matrix.CreateScale(scale) *
                                         Matrix.CreateTranslation(position);
        }
    }
}
