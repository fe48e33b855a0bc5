/*
 * Swaps a renderer's material to a single-color shader tinted with the chromakey color while
 * chromakey is on, and puts the renderer's original shader back when it is off.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API.Utils.Chromakey 
{
    public class ChromakeyRenderer : ChromakeyComponent 
    {
        private const string SINGLE_COLOR_SHADER_NAME = "Dorrania/CalsaLio/SingleColor";
        
        private Renderer targetRenderer;
        private Shader chromakeyShader;
        private Shader selfShader;
        
        protected override void Init() 
        {
            // Init stops before isInitialized is set if either the shader or the Renderer is
            // missing, which keeps Switch from ever running on null fields.
            chromakeyShader = Shader.Find(SINGLE_COLOR_SHADER_NAME);
            if (chromakeyShader == null)
            {
                Debug.LogErrorFormat("Shader {0} was not found. Make sure it is referenced somewhere in the project",
                                     SINGLE_COLOR_SHADER_NAME);
                return;
            }
            targetRenderer = GetComponent<Renderer>();
            if (targetRenderer != null)
            {
                // Renderer.material gives this renderer its own material instance, so the shader
                // swap affects only this object; the shader captured here is the one restored
                // later.
                selfShader = targetRenderer.material.shader;
            }
            else
            {
                Debug.LogErrorFormat("Can't find any Renderer at {0} game object", name);
                return;
            }
            isInitialized = true;
        }
        
        protected override void Switch(Color color, bool isEnabled)
        {
            var material = targetRenderer.material;

            if (isEnabled)
            {
                material.shader = chromakeyShader;
                // The property name has to match the one exposed by the single-color shader.
                material.SetColor("_SingleColor", color);
            }
            else
            {
                material.shader = selfShader;
            }
        }
    }
}
