/*
 * Holds one named shader parameter whose value is a float, a Vector2 or a texture, with Type
 * saying which of the three is meant.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Project_Universe.Source.Save_and_load_system;


namespace Project_Universe_XNA.Source.Main
{
    struct ShaderParam
    {
        public string Name;
        public Texture2D TexValue;
        public float FloatValue;
        public Vector2 Vector2Value;
        /// <summary>
        /// Each constructor sets Type to match its argument and sets the other two value fields to
        /// zero or null, so Type, not a test of the values, decides which field to read.
        /// </summary>
        public ShaderParamType Type;

        public ShaderParam(string in_Name, float in_FloatValue)
        {
            Name = in_Name;
            TexValue = null;
            FloatValue = in_FloatValue;
            Vector2Value = Vector2.Zero;
            Type = ShaderParamType.FLOAT;
        }

        public ShaderParam(string in_Name, Vector2 in_Vector2Value)
        {
            Name = in_Name;
            TexValue = null;
            FloatValue = 0.0f;
            Vector2Value = in_Vector2Value;
            Type = ShaderParamType.VECTOR2;
        }

        public ShaderParam(string in_Name, Texture2D in_TexValue)
        {
            Name = in_Name;
            TexValue = in_TexValue;
            FloatValue = 0.0f;
            Vector2Value = Vector2.Zero;
            Type = ShaderParamType.TEXTURE;
        }
    }
}
