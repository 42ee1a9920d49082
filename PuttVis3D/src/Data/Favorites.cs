/*
 * Keeps a set of named favorites, each stored as one XML file in a Favorites folder under the
 * shared program data directory. The static constructor finds or creates that folder once. Each
 * instance then loads every readable file from it, and Add and Remove change the file before the
 * set, so disk and memory agree as long as each call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace PuttVis3D.Data
{
	/// <summary>
	/// Access to the 'Favorites' folder.
	/// </summary>
	public class Favorites
	{
		const string FAVORITES_DIRECTORY_NAME = "Favorites";

		static readonly DirectoryInfo favoritesDir_;
		readonly HashSet<Favorite> favorites_;

		static Favorites()
		{
			var found = PathManager.SharedProgramData.EnumerateDirectories(FAVORITES_DIRECTORY_NAME,
			                                                              SearchOption.TopDirectoryOnly);
			// SingleOrDefault yields null when the folder is absent, which leads to its creation
			// below.
			favoritesDir_ = found.SingleOrDefault();
			// if no Favorites-folder exists yet, create it:
			if (favoritesDir_ == null)
			{
				favoritesDir_ = PathManager.SharedProgramData.CreateSubdirectory(FAVORITES_DIRECTORY_NAME);
			}
		}

		public IEnumerable<Favorite> AllFavorites
		{
			get { return favorites_; }
		}

		public Favorites()
		{
			// Files for which ParseFile returns null are skipped. The name drops the last four
			// characters of the file name, so "Chipping.xml" gives "Chipping".
			favorites_ = new HashSet<Favorite>(
				favoritesDir_.EnumerateFiles("*.xml", SearchOption.TopDirectoryOnly)
				.Select(file =>
				        	{
				        		var content = PuttLabXmlFile.ParseFile(file.FullName);
				        		return new {file, content};
				        	})
				.Where(a => a.content != null)
				.Select(a => new {a, name = a.file.Name.Remove(a.file.Name.Length - 4)})
				.Select(a => new Favorite(a.name, a.a.content))
				);
		}

		private FileInfo NameToFile(string name)
		{
			return new FileInfo(Path.Combine(favoritesDir_.FullName, name + ".xml"));
		}

		public void Add(Favorite favorite)
		{
			// Create overwrites any file of the same name, and if serializing throws, the set is
			// not changed.
			using (var file = NameToFile(favorite.Name).Create())
				favorite.Content.Serialize(file);

			favorites_.Add(favorite);
		}

		public void Remove(Favorite favorite)
		{
			NameToFile(favorite.Name).Delete();

			favorites_.Remove(favorite);
		}

		public bool IsNameAvailable(string favoriteName)
		{
			var favoriteNameLower = favoriteName.ToLowerInvariant();
			// Names are compared ignoring case, so "Chipping" counts as taken when "chipping"
			// exists.
			return !AllFavorites.Any(fav => fav.Name.ToLowerInvariant() == favoriteNameLower);
		}
	}
}
