using System;
using JetBrains.Annotations;
using CalsaLio.Development.API.Models;
using CalsaLio.Utils.Extensions;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>
    /// A development part of HAPI.
    /// </summary>
    public class HDevelopment
    {
        /// <summary>
        /// Default category for actions added without one.
        /// </summary>
        private const string ACTION_CATEGORY_GAME = "Game";
        
        /// <summary>
        /// These are static, so each new HDevelopment overwrites them for every existing instance.
        /// </summary>
        private static IDevCustomActionsModel devCustomActionsModel;
        private static IDevCustomOptionsModel devCustomOptionsModel;
        private static IChromakeyModel chromakeyModel;
        
        public HDevelopment(IInstanceProvider instanceProvider)
        {
            devCustomActionsModel = instanceProvider.GetInstance<IDevCustomActionsModel>();
            devCustomOptionsModel = instanceProvider.GetInstance<IDevCustomOptionsModel>();
            chromakeyModel = instanceProvider.GetInstance<IChromakeyModel>();
        }
        
        /// <summary>
        /// Adds an action which will be available through the dev console.
        /// </summary>
        /// <param name="name">Name to display in the console</param>
        /// <param name="action">Action callback</param>
        /// <param name="category">Category to organize actions</param>
        [PublicAPI]
        public void AddCustomDevAction(string name, UnityAction action, string category = ACTION_CATEGORY_GAME)
        {
            devCustomActionsModel.AddCustomAction(name, action, category);
        }
        
        /// <summary>
        /// Removes a custom dev action with specified name.
        /// </summary>
        [PublicAPI]
        public void RemoveCustomDevAction(string name)
        {
            devCustomActionsModel.RemoveCustomAction(name);
        }
        
        /// <summary>
        /// Adds an options container which will be shown in the dev console.
        /// </summary>
        /// <param name="container">Options container. Should have fields and properties with CalsaLio.Development.API.Attributes.DevOptionAttribute</param>
        [PublicAPI]
        public void AddOptionsContainer(object container)
        {
            devCustomOptionsModel.AddOptionsContainer(container);
        }
        
        /// <summary>
        /// Removes an options container.
        /// </summary>
        /// <param name="container">An options container to remove</param>
        [PublicAPI]
        public void RemoveOptionsContainer(object container)
        {
            devCustomOptionsModel.RemoveOptionsContainer(container);
        }

        /// <summary>
        /// Returns whether chromakey is enabled.
        /// </summary>
        [PublicAPI]
        public bool IsChromakeyEnabled()
        {
            return chromakeyModel.IsEnabled;
        }
        
        /// <summary>
        /// Returns chromakey color.
        /// </summary>
        [PublicAPI]
        public Color GetChromakeyColor()
        {
            return chromakeyModel.Color;
        }
        
        /// <summary>
        /// OnChromakeyStateSwitched event. First parameter is chromakey color, second one is a switch value.
        /// </summary>
        [PublicAPI]
        public event UnityAction<Color, bool> OnChromakeyStateSwitched;
        
        /// <summary>
        /// Main method to switch chromakey state.
        /// </summary>
        /// <param name="color">Chromakey color</param>
        /// <param name="value">Specifies whether chromakey should be enabled or disabled</param>
        [PublicAPI]
        public void SwitchChromakeyState(Color color, bool value)
        {
            // This only raises the event and never writes to the chromakey model.
            // IsChromakeyEnabled and GetChromakeyColor keep returning the model's values unless a
            // listener updates it. Handler exceptions are logged and do not propagate to the
            // caller.
            try
            {
                OnChromakeyStateSwitched.Dispatch(color, value);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
