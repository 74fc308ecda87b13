// RadialBlur (GLSL fragment shader, built into an effect by ContentPipeline/GlslEffectPipeline.cs):
// blurs the screen (texture 0) along the lines to its centre, over Distance of the way there, by Strength (0 to 1).
uniform sampler2D ScreenTexture;
uniform float Strength;
uniform float Distance;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;

void main()
{
    vec2 offset = (vec2(0.5, 0.5) - vTexCoord0.xy) * Distance * clamp(Strength, 0.0, 1.0) / 8.0;
    vec4 sum = vec4(0.0);
    for (int i = 0; i < 8; i++)
        sum += texture2D(ScreenTexture, vTexCoord0.xy + offset * float(i));
    gl_FragColor = sum / 8.0 * vFrontColor;
}
