/*
 * Static helpers that build Ogre ManualObject geometry from code: a flat coloured quad, a coloured
 * box, a tube that follows a polyline, and flat text made of font glyph quads. Each method opens
 * sections with Begin, writes vertex attributes and indices, closes them with End and hands the
 * object back to the caller. PipePlot places a ring of points from CirclePoints at every polyline
 * point via TransformCirclePoints, orienting each ring by the direction blended between
 * neighbouring PipeSegments. CreateSimpleText lays glyphs left to right using each glyph's aspect
 * ratio and the font's own material.
 */
using System;
using System.Collections.Generic;
using Mogre;
using SEHException = System.Runtime.InteropServices.SEHException;
using Math = Mogre.Math;
using ResourceManager = Mogre.ResourceManager;

namespace PuttVis3D
{
    public static class MeshCreator
    {
        /// <summary>
        /// One straight piece of the polyline passed to PipePlot, from point a to point b.
        /// </summary>
        private struct PipeSegment
        {
            public Vector3 a, b;

            public PipeSegment(Vector3 a, Vector3 b)
            {
                this.a = a; this.b = b;
            }

            /// <summary>
            /// Unit direction from a to b, used as the facing direction of a ring.
            /// </summary>
            public Vector3 Normal
            {
                get
                {
                    Vector3 result = b - a;
                    result.Normalise();
                    return result;
                }
            }

            //returns the average normal for the center of this segment with respect to the previous segment
            public Vector3 BlendedNormal(PipeSegment previous)
            {
                // Averages two directions; for example (1,0,0) and (0,1,0) give (0.5,0.5,0),
                // normalised to about (0.707,0.707,0). Opposite directions sum to zero, which
                // PipePlot detects and replaces.
                Vector3 result = 0.5f * (Normal + previous.Normal);
                result.Normalise();
                return result;
            }
        }

        /// <summary>
        /// Quad centred on the origin in the local XY plane at z = 0, with every normal along +Z.
        /// </summary>
        public static ManualObject CreateColoredPlane(string objectName, string materialName, float sizeX, float sizeY,
                                                      ColourValue color)
        {
            float halfSizeX = sizeX/2;
            float halfSizeY = sizeY/2;
            ManualObject manual = new ManualObject(objectName);
            manual.Begin(materialName, RenderOperation.OperationTypes.OT_TRIANGLE_STRIP);
            manual.Position(-halfSizeX, halfSizeY, 0);
            manual.Normal(Vector3.UNIT_Z);
            manual.Colour(color);
            manual.Position(halfSizeX, halfSizeY, 0);
            manual.Normal(Vector3.UNIT_Z);
            manual.Colour(color);
            manual.Position(-halfSizeX, -halfSizeY, 0);
            manual.Normal(Vector3.UNIT_Z);
            manual.Colour(color);
            manual.Position(halfSizeX, -halfSizeY, 0);
            manual.Normal(Vector3.UNIT_Z);
            manual.Colour(color);
            // Strip order lower-left, lower-right, upper-left, upper-right yields the two
            // triangles that cover the quad.
            manual.Index(2);
            manual.Index(3);
            manual.Index(0);
            manual.Index(1);
            manual.End();
            return manual;
        }

        /// <summary>
        /// Box centred on the origin with 8 shared vertices and no normals, so all corners of a
        /// face share vertices with adjacent faces.
        /// </summary>
        public static ManualObject CreateColoredCuboid(string objectName, string materialName, float sizeX, float sizeY, float sizeZ, ColourValue color)
        {
            float halfSizeX = sizeX / 2;
            float halfSizeY = sizeY / 2;
            float halfSizeZ = sizeZ / 2;
            ManualObject manual = new ManualObject(objectName);
            manual.Begin(materialName, RenderOperation.OperationTypes.OT_TRIANGLE_LIST);
            manual.Position(-halfSizeX, -halfSizeY, halfSizeZ); manual.Colour(color);
            manual.Position(-halfSizeX, halfSizeY, halfSizeZ); manual.Colour(color);
            manual.Position(halfSizeX, -halfSizeY, halfSizeZ); manual.Colour(color);
            manual.Position(halfSizeX, halfSizeY, halfSizeZ); manual.Colour(color);
            manual.Position(-halfSizeX, -halfSizeY, -halfSizeZ); manual.Colour(color);
            manual.Position(-halfSizeX, halfSizeY, -halfSizeZ); manual.Colour(color);
            manual.Position(halfSizeX, -halfSizeY, -halfSizeZ); manual.Colour(color);
            manual.Position(halfSizeX, halfSizeY, -halfSizeZ); manual.Colour(color);
            // Vertex index equals 4 for the -Z side plus 2 for +X plus 1 for +Y; pairs of
            // triangles below cover the +Z, -Z, -X, +X, +Y and -Y faces in that order.
            manual.Index(0); manual.Index(2); manual.Index(1);
            manual.Index(1); manual.Index(2); manual.Index(3);
            manual.Index(6); manual.Index(4); manual.Index(7);
            manual.Index(7); manual.Index(4); manual.Index(5);
            manual.Index(4); manual.Index(0); manual.Index(5);
            manual.Index(5); manual.Index(0); manual.Index(1);
            manual.Index(2); manual.Index(6); manual.Index(3);
            manual.Index(3); manual.Index(6); manual.Index(7);
            manual.Index(1); manual.Index(3); manual.Index(5);
            manual.Index(5); manual.Index(3); manual.Index(7);
            manual.Index(4); manual.Index(6); manual.Index(0);
            manual.Index(0); manual.Index(6); manual.Index(2);
            manual.End();
            return manual;
        }

        /// <summary>
        /// Evenly spaced ring in the XY plane starting at (radius, 0, 0) and turning
        /// counterclockwise; with radius 2 and 4 vertices it gives (2,0), (0,2), (-2,0), (0,-2).
        /// </summary>
        private static Vector3[] CirclePoints(float radius, uint numberOfVertices)
        {
            Vector3[] result = new Vector3[numberOfVertices];
            for (uint i = 0; i < numberOfVertices; i++)
            {
                float angle = i * 2 * Mogre.Math.PI / numberOfVertices;
                result[i] = new Vector3(radius * Math.Cos(angle), radius * Math.Sin(angle), 0);
            }
            return result;
        }

        /// <summary>
        /// The ring is first rotated so its +Z axis points along normal, then translated to center;
        /// the concatenation applies the rotation before the translation.
        /// </summary>
        private static Vector3[] TransformCirclePoints(Vector3[] circlePoints, Vector3 center, Vector3 normal)
        {
            int n = circlePoints.Length;
            Vector3[] result = new Vector3[n];
            Matrix4 toVector = new Matrix4(Vector3.UNIT_Z.GetRotationTo(normal));
            Matrix4 transform = new Matrix4();
            transform.MakeTrans(center);
            Matrix4 m = transform.ConcatenateAffine(toVector);
            for (int i = 0; i < n; i++)
            {
                result[i] = m.TransformAffine(circlePoints[i]);
            }
            return result;
        }

        /// <summary>
        /// Each polyline segment becomes its own section of a triangle list; a list with one point
        /// produces no sections, and an empty list makes the segment array length negative, which
        /// throws.
        /// </summary>
        public static ManualObject PipePlot(string objectName, string materialName, ColourValue color, uint numberOfEdges, float radius, bool addCaps, IList<Vector3> points)
        {
            Vector3[] circlePoints = CirclePoints(radius, numberOfEdges);
            int n = points.Count - 1;
            PipeSegment[] segments = new PipeSegment[n];
            for (int i = 0; i < n; i++)
            {
                segments[i] = new PipeSegment(points[i], points[i+1]);
            }
            ManualObject result = new ManualObject(objectName);
            Vector3[] cur = null, next = null;
            for (int i = 0; i < n; i++)
            {
                bool isStart = i == 0;
                bool isEnd = i == n - 1;

                // At the first and last segment the neighbour is the segment itself, and blending
                // a direction with itself returns it, so the end rings face straight along the
                // pipe.
                int j = isStart ? i : i - 1;
                int k = isEnd ? i : i + 1;

                PipeSegment last = segments[j];
                PipeSegment current = segments[i];
                PipeSegment next1 = segments[k];

                Vector3 normalStart = current.BlendedNormal(last);
                Vector3 normalEnd = next1.BlendedNormal(current);
                // A U-turn makes the blended direction zero, and a ring cannot be oriented by it,
                // so the segment's own direction is used.
                if (normalStart.IsZeroLength)
                    normalStart = current.Normal;
                if (normalEnd.IsZeroLength)
                    normalEnd = next1.Normal;
                
                // The previous end ring is reused as this start ring, so adjoining sections share
                // identical positions and the tube shows no gaps at joints.
                if (next != null)
                    cur = next;
                else
                    cur = TransformCirclePoints(circlePoints, current.a, normalStart);
                next = TransformCirclePoints(circlePoints, current.b, normalEnd);

                result.Begin(materialName, RenderOperation.OperationTypes.OT_TRIANGLE_LIST);

                // Indices restart at 0 in each section: vertices 0 to numberOfEdges-1 form the
                // start ring and the next numberOfEdges form the end ring.
                foreach (var p in cur)
                {
                    result.Position(p);
                    // Normals point radially out from the segment end they belong to.
                    result.Normal(p - current.a);
                    result.Colour(color);
                }
                foreach (var p in next)
                {
                    result.Position(p);
                    result.Normal(p - current.b);
                    result.Colour(color);
                }
                // Side quads join matching points on both rings and wrap with the modulo; with 8
                // edges the last quad uses 7, 0, 8 and 15.
                for (uint j1 = 0; j1 < numberOfEdges; j1++)
                {
                    uint c = j1;
                    uint cNext = (j1 + 1)%numberOfEdges;
                    uint n1 = c + numberOfEdges;
                    uint n2 = cNext + numberOfEdges;

                    result.Quad(c, cNext, n2, n1);
                }
                if (addCaps)
                {
                    // Each cap is a fan of numberOfEdges - 2 triangles around ring vertex 0 or
                    // numberOfEdges; the start fan uses reversed order so it faces the other way.
                    // The subtraction is unsigned, so caps assume at least 2 edges.
                    for (uint j2 = 0, l = (numberOfEdges - 2); j2 < l; j2++)
                    {
                        //start cap
                        if (isStart)
                            result.Triangle(2 + j2, 1 + j2, 0);

                        //end cap
                        if (isEnd)
                            result.Triangle((numberOfEdges), 1 + j2 + numberOfEdges, 2 + j2 + numberOfEdges);
                    }
                }

                result.End();
            }
            return result;
        }

        // Creates a simple text object out of character glyph quads. The quads are placed in the
        // local xy plane. See also Mogre.TextAreaOverlayElement.
        public static MovableObject CreateSimpleText(string text, float lineHeight, string fontName, ColourValue textColor, string objectName)
        {
            // The font is looked up by name and its material names the single triangle-list
            // section that holds all glyph quads.
            using (FontPtr font = (FontPtr) FontManager.Singleton.GetByName(fontName))
            {
                ManualObject manual = new ManualObject(objectName);
                using (MaterialPtr material = font.Target.GetMaterial())
                    manual.Begin(material.Name, RenderOperation.OperationTypes.OT_TRIANGLE_LIST);
                // The first baseline sits one line height below the origin, so the text's top edge
                // is at y = 0 and later lines go downward.
                Vector3 lineStart = new Vector3(0, -lineHeight, 0);
                Vector3 position = lineStart;
                uint vertexs = 0;
                // Process character glyphs for each character
                foreach (char ch in text)
                {
                    // A space only moves the pen right by a fifth of the line height, for example
                    // 2 units for lineHeight 10.
                    if (ch == ' ') // Fake space glyph
                        position = new Vector3(position.x + lineHeight / 5, position.y, position.z);
                    else if (ch == '\n') // Fake new line glyph
                    {
                        // A newline drops the line start by one line height and returns the pen to
                        // the line's starting x.
                        lineStart = new Vector3(lineStart.x, lineStart.y - lineHeight, lineStart.z);
                        position = lineStart;
                    }
                    else
                    {
                        try
                        {
                            Font.GlyphInfo glyph = font.Target.GetGlyphInfo(ch);
                            // Glyph width follows the glyph's aspect ratio; aspect 0.5 at
                            // lineHeight 10 gives a quad 5 units wide.
                            float glyphWidth = glyph.aspectRatio*lineHeight;
                            Vector3 ul = new Vector3(position.x, position.y + lineHeight, 0);
                            Vector3 lr = new Vector3(position.x + glyphWidth, position.y, 0);
                            Vector3 ur = new Vector3(position.x + glyphWidth, position.y + lineHeight, 0);
                            // Vertices are written lower-left, upper-left, lower-right,
                            // upper-right, each with its texture corner, and the quad joins them
                            // as lower-left, lower-right, upper-right, upper-left,
                            // counterclockwise seen from +Z.
                            manual.Position(position);
                            manual.TextureCoord(glyph.uvRect.left, glyph.uvRect.bottom);
                            manual.Normal(Vector3.UNIT_Z);
                            manual.Colour(textColor);
                            manual.Position(ul);
                            manual.TextureCoord(glyph.uvRect.left, glyph.uvRect.top);
                            manual.Normal(Vector3.UNIT_Z);
                            manual.Colour(textColor);
                            manual.Position(lr);
                            manual.TextureCoord(glyph.uvRect.right, glyph.uvRect.bottom);
                            manual.Normal(Vector3.UNIT_Z);
                            manual.Colour(textColor);
                            manual.Position(ur);
                            manual.TextureCoord(glyph.uvRect.right, glyph.uvRect.top);
                            manual.Normal(Vector3.UNIT_Z);
                            manual.Colour(textColor);
                            manual.Quad(vertexs, vertexs + 2, vertexs + 3, vertexs + 1);
                            // The pen moves to the glyph's lower-right corner, so the next glyph
                            // starts on the same baseline.
                            position = lr;
                            // Counts vertices written so far so each quad's indices point at its
                            // own four vertices.
                            vertexs += 4;
                        }
                        catch (SEHException)
                        {
                            // A failed glyph is reported on standard error and skipped without
                            // advancing the pen.
                            string error = string.Format("WARNING: Can not render character: {0}", ch);
                            Console.Error.WriteLine(error);
                        }
                    }
                }
                manual.End();
                return manual;
            }
        }
    }
}
