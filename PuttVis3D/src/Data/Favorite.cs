/*
 * A named favorite pairs a display name with a loaded PuttLabXmlFile. Only the constructor
 * replaces characters the platform forbids in file names with an underscore. Equality and hashing
 * combine Name and Content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PuttVis3D.Data
{
    public class Favorite : IEquatable<Favorite>
    {
        public Favorite() : this("New...", new PuttLabXmlFile())
        { }

        public Favorite(string name, PuttLabXmlFile content)
        {
            // Sanitizing happens only here; a later assignment to Name stores the text unchanged.
            // A null name makes the LINQ Select throw ArgumentNullException. Example on Windows:
            // "a/b:c" becomes "a_b_c".
            this.Name = ReplaceInvalidFileNameCharacters(name);
            this.Content = content;
        }

        public string Name { get; set; }

        public PuttLabXmlFile Content { get; set; }

        static readonly IEnumerable<char> invalidFileNameChars_ = Path.GetInvalidFileNameChars();

        static string ReplaceInvalidFileNameCharacters(string fileName, char replacement = '_')
        {
            return new string(
                fileName.Select(
                    character => invalidFileNameChars_.Contains(character) ? replacement : character)
                    .ToArray()
            );
        }

        public override int GetHashCode() 
        { 
            // A null member hashes as 0. Both properties are settable, so the hash changes
            // whenever either is reassigned.
            return (Name != null ? Name.GetHashCode() : 0) ^ (Content != null ? Content.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            return this == obj || (obj != null && ((IEquatable<Favorite>)this).Equals(obj as Favorite));
        }

        #region IEquatable<Favorite>
        bool IEquatable<Favorite>.Equals(Favorite other)
        {
            return this == other || (other != null && object.Equals(this.Name, other.Name) && object.Equals(this.Content, other.Content));
        }
        #endregion
    }
}
