/*
 * Config asset pairing a name string with a texture asset. It inherits ApplyJson from BaseConfig.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Materials
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Materials/Texture Material Config")]
    public class TextureMaterialConfig : BaseConfig
    {
        public string Name;
        public Texture2D Texture;
    }
}
