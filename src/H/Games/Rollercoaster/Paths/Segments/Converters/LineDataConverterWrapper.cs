/*
 * Create-menu asset with no serialized settings whose Init makes a new LineDataConverter as its
 * item for other assets to reference.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Converters/Line Data Converter", fileName = "Line Data Converter")]
   public class LineDataConverterWrapper : ScriptableObjectWrapper<LineDataConverter>
   {

      protected override void Init()
      {
         item = new LineDataConverter();
      }
   }
}
