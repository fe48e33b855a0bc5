/*
 * Create-menu asset with no serialized settings whose Init makes a new SSlopeDataConverter as its
 * item for other assets to reference.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Converters/SSlope Data Converter", fileName = "SSlope Data Converter")]
   public class SSlopeDataConverterWrapper : ScriptableObjectWrapper<SSlopeDataConverter>
   {

      protected override void Init()
      {
         item = new SSlopeDataConverter();
      }
   }
}
