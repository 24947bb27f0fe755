// Writes the blank placeholder content that stands in for the games' missing art and sound.
// Run from the repository root:
//   dotnet run --project stubs/Placeholders -- stubs/Placeholders/001.txt 001_OstracizedSpace/Content
// The list has one asset a line: "<kind> <asset name as passed to Content.Load>", then " | <extra>" where the kind
// needs it (font: size; song: milliseconds; skinned: clip name and seconds, pairs; environment: VisibleDistance;
// avatar: seconds). "xact <category>" and "cue <name>" lines feed the XACT files. Every .xnb is written as XNB
// version 5 for DesktopGL ('d'), uncompressed, in the layout MonoGame 3.8.3's content readers parse. SpriteFonts are
// copied from Fonts/ beside the list (built once with MGCB: see Fonts/Fonts.mgcb), the song's silent .ogg from
// silence.ogg beside the list, and the XACT files are written by Xact.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Placeholders
{
    public static class Program
    {
        const string Content = "Microsoft.Xna.Framework.Content.";

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Placeholders <list.txt> <Content folder>");
                return 1;
            }
            string listDir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            string contentDir = args[1];
            List<string> categories = new List<string>();
            List<string> cues = new List<string>();
            int count = 0;

            foreach (string rawLine in File.ReadAllLines(args[0]))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int space = line.IndexOf(' ');
                string kind = line.Substring(0, space);
                string name = line.Substring(space + 1);
                string extra = "";
                int bar = name.IndexOf('|');
                if (bar >= 0)
                {
                    extra = name.Substring(bar + 1).Trim();
                    name = name.Substring(0, bar).Trim();
                }
                string path = Path.Combine(contentDir, name) + ".xnb";
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));

                switch (kind)
                {
                    case "texture":
                        WriteXnb(path, new[] { Content + "Texture2DReader" }, 0, w => Texture(w, 4));
                        break;
                    case "cube":
                        WriteXnb(path, new[] { Content + "TextureCubeReader" }, 0, w => Cube(w, 4));
                        break;
                    case "model":
                        WriteXnb(path, new[] { Content + "ModelReader", Content + "StringReader", Content + "VertexDeclarationReader",
                            Content + "VertexBufferReader", Content + "IndexBufferReader", Content + "BasicEffectReader" }, 3, Model);
                        break;
                    case "effect":
                        WriteXnb(path, new[] { Content + "EffectReader" }, 0, w => { byte[] fx = Skybox(); w.Write(fx.Length); w.Write(fx); });
                        break;
                    case "font":
                        File.Copy(Path.Combine(listDir, "Fonts", "DejaVuSans-" + extra + ".xnb"), path, true);
                        break;
                    case "song":
                        File.Copy(Path.Combine(listDir, "silence.ogg"), Path.ChangeExtension(path, ".ogg"), true);
                        WriteXnb(path, new[] { Content + "SongReader", Content + "Int32Reader" }, 0, w =>
                        {
                            w.Write(Path.GetFileName(name) + ".ogg");
                            w.Write7BitEncodedInt(2);
                            w.Write(int.Parse(extra, CultureInfo.InvariantCulture));
                        });
                        break;
                    case "scene":
                        WriteXnb(path, new[] { "SynapseGaming.LightingSystem.Rendering.SceneReader, Stubs" }, 0, w => { });
                        break;
                    case "repository":
                        WriteXnb(path, new[] { "SynapseGaming.LightingSystem.Core.ContentRepositoryReader, Stubs" }, 0, w => { });
                        break;
                    case "environment":
                        WriteXnb(path, new[] { "SynapseGaming.LightingSystem.Rendering.SceneEnvironmentReader, Stubs" }, 0,
                            w => w.Write(float.Parse(extra, CultureInfo.InvariantCulture)));
                        break;
                    case "skinned":
                        WriteXnb(path, new[] { "SgMotion.SkinnedModelReader, Stubs" }, 0, w =>
                        {
                            string[] pairs = extra.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                            w.Write(pairs.Length / 2);
                            for (int i = 0; i + 1 < pairs.Length; i += 2)
                            {
                                w.Write(pairs[i]);
                                w.Write(double.Parse(pairs[i + 1], CultureInfo.InvariantCulture));
                            }
                        });
                        break;
                    case "avatar":
                        WriteXnb(path, new[] { "AvatarCustomAnimation.CustomAvatarAnimationDataReader, Stubs" }, 0, w =>
                        {
                            w.Write(Path.GetFileName(name));
                            w.Write(TimeSpan.FromSeconds(double.Parse(extra, CultureInfo.InvariantCulture)).Ticks);
                        });
                        break;
                    case "xact":
                        categories.Add(name);
                        continue;
                    case "cue":
                        cues.Add(name);
                        continue;
                    default:
                        Console.Error.WriteLine("unknown kind: " + line);
                        return 1;
                }
                count++;
            }

            if (categories.Count > 0 || cues.Count > 0)
            {
                Xact.Write(contentDir, categories.ToArray(), cues.ToArray());
                count += 3;
            }
            Console.WriteLine("wrote " + count + " files under " + contentDir);
            return 0;
        }

        // Header "XNBd", version 5, no flags, file size; the type readers; the shared resource count; then the body,
        // which starts with the 1-based index of the reader of the asset itself.
        static void WriteXnb(string path, string[] readers, int sharedResources, Action<BinaryWriter> body)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes("XNBd"));
            w.Write((byte)5);
            w.Write((byte)0);
            w.Write(0);
            w.Write7BitEncodedInt(readers.Length);
            foreach (string reader in readers)
            {
                w.Write(reader);
                w.Write(0);
            }
            w.Write7BitEncodedInt(sharedResources);
            w.Write7BitEncodedInt(1);
            body(w);
            w.Seek(6, SeekOrigin.Begin);
            w.Write((int)stream.Length);
            File.WriteAllBytes(path, stream.ToArray());
        }

        // Texture2D: SurfaceFormat.Color, size x size, one level of opaque mid grey pixels, so a full-screen
        // background covers the frame before and the games' white, yellow and black text reads on it.
        static void Texture(BinaryWriter w, int size)
        {
            w.Write(0);
            w.Write(size);
            w.Write(size);
            w.Write(1);
            w.Write(size * size * 4);
            w.Write(Grey(size));
        }

        // TextureCube: SurfaceFormat.Color, size x size, one level, six opaque mid grey faces.
        static void Cube(BinaryWriter w, int size)
        {
            w.Write(0);
            w.Write(size);
            w.Write(1);
            for (int face = 0; face < 6; face++)
            {
                w.Write(size * size * 4);
                w.Write(Grey(size));
            }
        }

        static byte[] Grey(int size)
        {
            byte[] pixels = new byte[size * size * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = (byte)(i % 4 == 3 ? 255 : 128);
            }
            return pixels;
        }

        // Model: one bone, one mesh with one part, a cube of side 1 (VertexPositionNormalTexture, 16-bit indices),
        // and a grey BasicEffect. The vertex buffer, index buffer and effect are shared resources 1, 2 and 3.
        static void Model(BinaryWriter w)
        {
            w.Write(1u);
            w.Write7BitEncodedInt(2);
            w.Write("Root");
            WriteIdentity(w);
            w.Write((byte)0);
            w.Write(0u);

            w.Write(1);
            w.Write7BitEncodedInt(2);
            w.Write("Cube");
            w.Write((byte)1);
            w.Write(0f);
            w.Write(0f);
            w.Write(0f);
            w.Write(0.8660254f);
            w.Write7BitEncodedInt(0);
            w.Write(1);
            w.Write(0);
            w.Write(24);
            w.Write(0);
            w.Write(12);
            w.Write7BitEncodedInt(0);
            w.Write7BitEncodedInt(1);
            w.Write7BitEncodedInt(2);
            w.Write7BitEncodedInt(3);
            w.Write((byte)1);
            w.Write7BitEncodedInt(0);

            // Vertex buffer: declaration (stride 32: Position Vector3, Normal Vector3, TextureCoordinate Vector2), then 24 vertices.
            w.Write7BitEncodedInt(4);
            w.Write(32);
            w.Write(3);
            int[,] elements = { { 0, 2, 0 }, { 12, 2, 3 }, { 24, 1, 2 } };
            for (int i = 0; i < 3; i++)
            {
                w.Write(elements[i, 0]);
                w.Write(elements[i, 1]);
                w.Write(elements[i, 2]);
                w.Write(0);
            }
            w.Write(24u);
            List<short> indices = new List<short>();
            for (int axis = 0; axis < 3; axis++)
            {
                for (int sign = -1; sign <= 1; sign += 2)
                {
                    float[] normal = new float[3];
                    normal[axis] = sign;
                    int u = (axis + 1) % 3;
                    int v = (axis + 2) % 3;
                    short first = (short)(indices.Count / 6 * 4);
                    for (int corner = 0; corner < 4; corner++)
                    {
                        float[] position = new float[3];
                        position[axis] = 0.5f * sign;
                        position[u] = (corner == 1 || corner == 2) ? 0.5f : -0.5f;
                        position[v] = (corner >= 2) ? 0.5f : -0.5f;
                        w.Write(position[0]);
                        w.Write(position[1]);
                        w.Write(position[2]);
                        w.Write(normal[0]);
                        w.Write(normal[1]);
                        w.Write(normal[2]);
                        w.Write((corner == 1 || corner == 2) ? 1f : 0f);
                        w.Write((corner >= 2) ? 1f : 0f);
                    }
                    // Clockwise seen from outside, so the default CullCounterClockwiseFace keeps the outer faces.
                    if (sign > 0)
                    {
                        indices.AddRange(new short[] { first, (short)(first + 2), (short)(first + 1), first, (short)(first + 3), (short)(first + 2) });
                    }
                    else
                    {
                        indices.AddRange(new short[] { first, (short)(first + 1), (short)(first + 2), first, (short)(first + 2), (short)(first + 3) });
                    }
                }
            }

            // Index buffer: 16-bit, 36 indices.
            w.Write7BitEncodedInt(5);
            w.Write(true);
            w.Write(indices.Count * 2);
            foreach (short index in indices)
            {
                w.Write(index);
            }

            // BasicEffect: no texture, diffuse grey, no emissive or specular, opaque, no vertex colours.
            w.Write7BitEncodedInt(6);
            w.Write("");
            w.Write(0.5f);
            w.Write(0.5f);
            w.Write(0.5f);
            w.Write(0f);
            w.Write(0f);
            w.Write(0f);
            w.Write(0f);
            w.Write(0f);
            w.Write(0f);
            w.Write(16f);
            w.Write(1f);
            w.Write(false);
        }

        static void WriteIdentity(BinaryWriter w)
        {
            for (int i = 0; i < 16; i++)
            {
                w.Write(i % 5 == 0 ? 1f : 0f);
            }
        }

        const string SkyboxVertexShader =
            "#ifdef GL_ES\nprecision highp float;\nprecision mediump int;\n#endif\n\n" +
            "uniform vec4 vs_uniforms_vec4[13];\n" +
            "uniform vec4 posFixup;\n" +
            "attribute vec4 vs_v0;\n" +
            "varying vec4 vTexCoord0;\n\n" +
            "void main()\n{\n" +
            "\tvec4 world;\n" +
            "\tworld.x = dot(vs_v0, vs_uniforms_vec4[0]);\n" +
            "\tworld.y = dot(vs_v0, vs_uniforms_vec4[1]);\n" +
            "\tworld.z = dot(vs_v0, vs_uniforms_vec4[2]);\n" +
            "\tworld.w = dot(vs_v0, vs_uniforms_vec4[3]);\n" +
            "\tvec4 view;\n" +
            "\tview.x = dot(world, vs_uniforms_vec4[4]);\n" +
            "\tview.y = dot(world, vs_uniforms_vec4[5]);\n" +
            "\tview.z = dot(world, vs_uniforms_vec4[6]);\n" +
            "\tview.w = dot(world, vs_uniforms_vec4[7]);\n" +
            "\tgl_Position.x = dot(view, vs_uniforms_vec4[8]);\n" +
            "\tgl_Position.y = dot(view, vs_uniforms_vec4[9]);\n" +
            "\tgl_Position.z = dot(view, vs_uniforms_vec4[10]);\n" +
            "\tgl_Position.w = dot(view, vs_uniforms_vec4[11]);\n" +
            "\tvTexCoord0 = vec4(world.xyz - vs_uniforms_vec4[12].xyz, 1.0);\n" +
            "\tgl_Position.y = gl_Position.y * posFixup.y;\n" +
            "\tgl_Position.xy += posFixup.zw * gl_Position.ww;\n" +
            "\tgl_Position.z = gl_Position.z * 2.0 - gl_Position.w;\n" +
            "}\n";

        const string SkyboxPixelShader =
            "#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n\n" +
            "uniform samplerCube ps_s0;\n" +
            "varying vec4 vTexCoord0;\n\n" +
            "void main()\n{\n" +
            "\tgl_FragColor = textureCube(ps_s0, normalize(vTexCoord0.xyz));\n" +
            "}\n";

        // The skybox as an MGFX (version 10, OpenGL profile 0) effect: parameters World, View, Projection, CameraPosition
        // (in one vertex constant buffer of 13 float4 rows) and SkyBoxTexture (a cube sampler, linear, clamped);
        // technique "Skybox" with one pass that culls nothing.
        static byte[] Skybox()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);

            w.Write(1);
            w.Write("vs_uniforms_vec4");
            w.Write((short)(13 * 16));
            w.Write(4);
            for (int i = 0; i < 4; i++)
            {
                w.Write(i);
                w.Write((ushort)(i * 64));
            }

            w.Write(2);
            w.Write(true);
            w.Write(SkyboxVertexShader.Length);
            w.Write(Encoding.ASCII.GetBytes(SkyboxVertexShader));
            w.Write((byte)0);
            w.Write((byte)1);
            w.Write((byte)0);
            w.Write((byte)1);
            w.Write("vs_v0");
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write((short)0);

            w.Write(false);
            w.Write(SkyboxPixelShader.Length);
            w.Write(Encoding.ASCII.GetBytes(SkyboxPixelShader));
            w.Write((byte)1);
            w.Write((byte)1);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(true);
            w.Write((byte)1);
            w.Write((byte)1);
            w.Write((byte)1);
            w.Write(new byte[4]);
            w.Write((byte)0);
            w.Write(4);
            w.Write(0);
            w.Write(0f);
            w.Write("ps_s0");
            w.Write((byte)4);
            w.Write((byte)0);
            w.Write((byte)0);

            w.Write(5);
            foreach (string matrix in new[] { "World", "View", "Projection" })
            {
                Parameter(w, 2, 3, matrix, 4, 4);
            }
            Parameter(w, 1, 3, "CameraPosition", 1, 3);
            Parameter(w, 3, 9, "SkyBoxTexture", 0, 0);

            w.Write(1);
            w.Write("Skybox");
            w.Write(0);
            w.Write(1);
            w.Write("Pass1");
            w.Write(0);
            w.Write(0);
            w.Write(1);
            w.Write(false);
            w.Write(false);
            w.Write(true);
            w.Write((byte)0);
            w.Write(0f);
            w.Write((byte)0);
            w.Write(true);
            w.Write(false);
            w.Write(0f);
            w.Write(Encoding.ASCII.GetBytes("MGFX"));

            byte[] effect = stream.ToArray();
            MemoryStream result = new MemoryStream();
            BinaryWriter header = new BinaryWriter(result);
            header.Write(Encoding.ASCII.GetBytes("MGFX"));
            header.Write((byte)10);
            header.Write((byte)0);
            header.Write(Key(effect));
            header.Write(effect);
            return result.ToArray();
        }

        // An effect parameter: class, type, name, no semantic or annotations, rows and columns, no elements or
        // members, then zeros for the value of a number type.
        static void Parameter(BinaryWriter w, byte parameterClass, byte type, string name, byte rows, byte columns)
        {
            w.Write(parameterClass);
            w.Write(type);
            w.Write(name);
            w.Write("");
            w.Write(0);
            w.Write(rows);
            w.Write(columns);
            w.Write(0);
            w.Write(0);
            if (type == 3)
            {
                w.Write(new byte[rows * columns * 4]);
            }
        }

        // MonoGame caches effects by this key, so it must differ between different effects.
        static int Key(byte[] bytes)
        {
            uint hash = 2166136261;
            foreach (byte b in bytes)
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)hash;
        }
    }
}
