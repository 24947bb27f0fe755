// Stand-in for XNA's AvatarRenderer (Microsoft.Xna.Framework.GamerServices): draws an Xbox avatar.
// It is Ready at once, its 71 bones are at the bind pose (identity), and it draws nothing.
using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarRenderer : IDisposable
    {
        public const int BoneCount = 71;

        static readonly ReadOnlyCollection<Matrix> bindPose = CreateBindPose();
        static readonly ReadOnlyCollection<int> parentBones = CreateParentBones();

        public AvatarRenderer(AvatarDescription description)
        {
            State = AvatarRendererState.Ready;
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public AvatarRendererState State { get; private set; }

        public ReadOnlyCollection<Matrix> BindPose
        {
            get { return bindPose; }
        }

        // Bone 0 is the root; every other bone hangs from it.
        public ReadOnlyCollection<int> ParentBones
        {
            get { return parentBones; }
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }

        static ReadOnlyCollection<Matrix> CreateBindPose()
        {
            Matrix[] pose = new Matrix[BoneCount];
            for (int i = 0; i < BoneCount; i++)
                pose[i] = Matrix.Identity;
            return new ReadOnlyCollection<Matrix>(pose);
        }

        static ReadOnlyCollection<int> CreateParentBones()
        {
            int[] parents = new int[BoneCount];
            parents[0] = -1;
            return new ReadOnlyCollection<int>(parents);
        }
    }
}
