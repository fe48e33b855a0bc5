/*
 * Holds one piece of track. Init writes a sampled curve into the main and rail LineRenderers and a
 * separate point set into the EdgeCollider2D. The other members read these back: Start, End and
 * GetY use the collider points, the decorator angles use the line points, and Translate shifts
 * both. The component references are cached in Awake, which must run before any of them.
 */
using System.Linq;
using H.Games.Rollercoaster.Extensions;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments
{
    [RequireComponent(typeof(LineRenderer))]
    [RequireComponent(typeof(EdgeCollider2D))]
    public class Segment : MonoBehaviour
    {
        [SerializeField] private GameObject startDecorator;
        [SerializeField] private GameObject endDecorator;
        [SerializeField] private LineRenderer railRenderer;

        private LineRenderer lineRenderer;
        private EdgeCollider2D edgeCollider;
        /// <summary>
        /// Set by SegmentInitializer from the data; when true, PathController returns the segment
        /// to BorderPool.
        /// </summary>
        public bool Border;

        private void Awake()
        {
            lineRenderer = GetComponent<LineRenderer>();
            edgeCollider = GetComponent<EdgeCollider2D>();
        }

        /// <summary>
        /// Collider points are Vector2, so Start and End always have z 0.
        /// </summary>
        public Vector3 Start => edgeCollider.points.First();

        public Vector3 End => edgeCollider.points.Last();

        public Vector3 RealPosition => (Start + End) / 2;

        public void Init(Vector3[] linePoints, Vector2[] edgePoints)
        {
            lineRenderer.positionCount = linePoints.Length;
            lineRenderer.SetPositions(linePoints);

            railRenderer.positionCount = linePoints.Length;
            railRenderer.SetPositions(linePoints);
            
            edgeCollider.points = edgePoints;

            // Decorators are hidden on every init and shown only by InitStartDecorator or
            // InitEndDecorator.
            if (startDecorator != null)
            {
                startDecorator.SetActive(false);
            }

            if (endDecorator != null)
            {
                endDecorator.SetActive(false);
            }
        }

        public void Translate(Vector3 translation)
        {
            // Both renderers use the main renderer's count, which Init keeps equal.
            for (int i = 0; i < lineRenderer.positionCount; ++i)
            {
                lineRenderer.SetPosition(i, lineRenderer.GetPosition(i) + translation);
                railRenderer.SetPosition(i, railRenderer.GetPosition(i) + translation);
            }

            // The collider moves by the translation's x and y only.
            edgeCollider.points = edgeCollider.points.Select(q => q + (Vector2)translation).ToArray();
        }

        public void InitStartDecorator()
        {
            if (startDecorator != null)
            {
                startDecorator.transform.position = new Vector3(Start.x, Start.y, startDecorator.transform.position.z);
                startDecorator.transform.rotation = Quaternion.Euler(0, 0, GetStartAngle() * Mathf.Rad2Deg);
                startDecorator.SetActive(true);
            }
        }

        private float GetStartAngle()
        {
            // Points from the second line point back to the first, so the start decorator faces
            // out of the segment. E.g. (0,0) then (1,0) give (-1,0), which is π, so 180°. Needs at
            // least two positions.
            var direction = lineRenderer.GetPosition(0) - lineRenderer.GetPosition(1);
            return Mathf.Atan2(direction.y, direction.x);
        }

        public void InitEndDecorator()
        {
            if (endDecorator != null)
            {
                endDecorator.transform.position = new Vector3(End.x, End.y, endDecorator.transform.position.z);
                endDecorator.transform.rotation = Quaternion.Euler(0, 0, GetEndAngle() * Mathf.Rad2Deg);
                endDecorator.SetActive(true);
            }
        }

        public void SetVisible(bool visible)
        {
            lineRenderer.enabled = visible;
            railRenderer.enabled = visible;
        }

        private float GetEndAngle()
        {
            // Runs from the second-to-last to the last position, so the end decorator faces
            // forward out of the segment.
            var direction = lineRenderer.GetPosition(lineRenderer.positionCount - 1) - lineRenderer.GetPosition(lineRenderer.positionCount - 2);
            return Mathf.Atan2(direction.y, direction.x);
        }

        public void SetMaterial(Material material)
        {
            lineRenderer.material = material;
        }

        public void SetColor(Color color)
        {
            // Only the main line is tinted; the rail renderer keeps its colours.
            lineRenderer.startColor = color;
            lineRenderer.endColor = color;
        }

        public void SetEnding(Sprite ending)
        {
            TrySetDecoratorSprite(startDecorator, ending);
            TrySetDecoratorSprite(endDecorator, ending);
        }

        private void TrySetDecoratorSprite(GameObject decorator, Sprite sprite)
        {
            if (decorator != null)
            {
                // Each decorator that is set needs a SpriteRenderer.
                SpriteRenderer spriteRenderer = decorator.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprite;
            }
        }

        public float GetY(float x)
        {
            // Interpolates between the first collider point to the right of x and the one before
            // it. E.g. points (0,0) and (10,5) with x 4 give t 0.4 and y 2. The points are assumed
            // to rise in x.
            for (int i = 0; i < edgeCollider.pointCount; i++)
            {
                var point = edgeCollider.points[i];
                if (x < point.x)
                {
                    // For x left of the first point, that point's y is returned as is.
                    if (i < 1)
                    {
                        return point.y;
                    }
                    var prevPoint = edgeCollider.points[i - 1];
                    return Mathf.Lerp(prevPoint.y, point.y, (x - prevPoint.x) / (point.x - prevPoint.x));
                }
            }

            // For x at or past the last point, the last y is returned.
            return edgeCollider.points[edgeCollider.pointCount - 1].y;
        }
    }
}
