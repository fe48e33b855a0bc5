/*
 * Create-menu asset with no serialized settings whose Init makes a new CurveDataConverter as its
 * item for other assets to reference.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Converters/Curve Data Converter", fileName = "Curve Data Converter")]
   public class CurveDataConverterWrapper : ScriptableObjectWrapper<CurveDataConverter>
   {
      protected override void Init()
      {
         item = new CurveDataConverter();
      }
   }
}
