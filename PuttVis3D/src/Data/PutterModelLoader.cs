/*
 * Finds putter models on disk and loads their meshes into Ogre. The constructor reads each
 * subfolder of the "putters" folder and turns its meta.xml into a PutterModel. Folders that fail
 * are dropped, and a flag records that at least one failed. LoadPutterModel adds a model's folder
 * as a resource group named after that folder and initialises it. UnloadPutterModel destroys that
 * group again. Both rely on FolderName, which only DeserializePutterModel sets, so models passed
 * in should come from PutterModels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Mogre;

namespace PuttVis3D.Data
{
    public class PutterModelLoader
    {
        public DirectoryInfo PuttersRootFolder { get; private set; }
        public IList<PutterModel> PutterModels { get; private set; }
        public bool AtLeastOnePutterModelCouldNotBeLoaded { get; private set; }

        /// <summary>
        /// Turns every failure into null rather than an exception, so one bad folder never stops
        /// the scan. Failures include a missing or malformed meta.xml, a mesh file name that is
        /// null, or a mesh file that does not exist.
        /// </summary>
        private static PutterModel DeserializePutterModel(XmlSerializer serializer, DirectoryInfo putterFolder)
        {
            try
            {
                using (FileStream f = new FileStream(Path.Combine(putterFolder.FullName, "meta.xml"), FileMode.Open, FileAccess.Read))
                {
                    PutterModel putterModel = (PutterModel)serializer.Deserialize(f);

                    if (String.IsNullOrEmpty(putterModel.DisplayName))
                    {
                        // use folder name as default name
                        putterModel.DisplayName = putterFolder.Name;
                    }

                    if (!File.Exists(Path.Combine(putterFolder.FullName, putterModel.HeadFileName)) ||
                        !File.Exists(Path.Combine(putterFolder.FullName, putterModel.ShaftAndGripFileName)))
                    {
                        // cannot find mesh files referenced in meta.xml
                        // cannot use this putter model
                        return null;
                    }

                    // Both the resource group name and the subfolder path in Load and Unload come
                    // from this real directory name.
                    putterModel.FolderName = putterFolder.Name;

                    return putterModel;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public PutterModelLoader()
        {
            // load all folders in putter root folder
            PuttersRootFolder = new DirectoryInfo("putters");

            // One serializer is built once and reused for every folder, because constructing an
            // XmlSerializer is costly.
            XmlSerializer serializer = new XmlSerializer(typeof(PutterModel));
            // ToList runs the deserialisation once, so the two queries below reuse its results
            // instead of reading the files again.
            List<PutterModel> putterModelsWithNulls = (from putterFolder in PuttersRootFolder.GetDirectories()
                                                       select DeserializePutterModel(serializer, putterFolder)).ToList();

            // For example, with three folders where one lacks meta.xml, this flag is true and
            // PutterModels holds two entries.
            AtLeastOnePutterModelCouldNotBeLoaded = (from pm in putterModelsWithNulls
                                                     where pm == null
                                                     select pm).Any();

            PutterModels = (from putterModelOrNull in putterModelsWithNulls
                            where (putterModelOrNull != null)
                            select putterModelOrNull).ToList();
        }

        public void LoadPutterModel(PutterModel putterModel)
        {
            // The final true makes the folder search recursive, so mesh files in subfolders are
            // found as well.
            ResourceGroupManager.Singleton.AddResourceLocation(
                Path.Combine(PuttersRootFolder.FullName, putterModel.FolderName), "FileSystem", putterModel.FolderName, true);
            // initialising a resource group loads e.g. the .mesh files
            ResourceGroupManager.Singleton.InitialiseResourceGroup(putterModel.FolderName);
        }

        public void UnloadPutterModel(PutterModel putterModel)
        {
            // Destroys the group that LoadPutterModel created, found only by FolderName.
            ResourceGroupManager.Singleton.DestroyResourceGroup(putterModel.FolderName);
        }



    }
}
