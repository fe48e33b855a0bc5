/*
 * Create-menu asset with no serialized settings whose Init makes a new CornerDataConverter as its
 * item for other assets to reference.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Converters/Corner Data Converter", fileName = "Corner Data Converter")]
   public class CornerDataConverterWrapper : ScriptableObjectWrapper<CornerDataConverter>
   {
      protected override void Init()
      {
         item = new CornerDataConverter();
      }
   }
}
