using System;
using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// Theme colours and sprites of the gameplay UI, by type.
    /// </summary>
    public class GameplayUIThemeConfig : AbstractConfig
    {
        [Serializable]
        public class ColorData
        {
            public GameplayUIColorType type;
            public Color color;
        }

        [Serializable]
        public class SpriteData
        {
            public GameplayUISpriteType type;
            public Sprite sprite;
        }

        [SerializeField] private ColorData[] colors;
        [SerializeField] private SpriteData[] sprites;

        /// <summary>
        /// Null for a type without an entry.
        /// </summary>
        public ColorData GetColor(GameplayUIColorType type) => colors.FirstOrDefault(c => c.type == type);

        public SpriteData GetSprite(GameplayUISpriteType type) => sprites.FirstOrDefault(s => s.type == type);
    }
}
