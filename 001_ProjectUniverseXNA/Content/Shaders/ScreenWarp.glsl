// ScreenWarp (GLSL fragment shader, built into an effect by ContentPipeline/GlslEffectPipeline.cs):
// draws the screen (texture 0) displaced by the warp target (texture 1, grey 0.5 = no displacement)
// times the warp animation (texture 2) scrolled by DisplacementScroll.
uniform sampler2D ScreenTexture;
uniform sampler2D WarpTexture;
uniform sampler2D AnimateTexture;
uniform vec2 DisplacementScroll;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;

void main()
{
    vec2 warp = texture2D(WarpTexture, vTexCoord0.xy).rg - 0.5;
    vec2 animate = texture2D(AnimateTexture, vTexCoord0.xy + DisplacementScroll).rg;
    gl_FragColor = texture2D(ScreenTexture, vTexCoord0.xy + warp * animate * 0.1) * vFrontColor;
}
