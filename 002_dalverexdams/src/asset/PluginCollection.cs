/*
 * Holds a typed list of IPlugin objects on top of CollectionBase, filled from other plugins or by
 * scanning a folder of DLLs. loadPlugins reflects over each DLL under the folder and instantiates
 * matching types. Callers then find a plugin by its FilterID through GetByFilterID or walk the
 * list with the typed enumerator.
 */
using System;
using System.IO;
using System.Collections;

namespace dalverex.dams.asset
{
	/// <summary>
	/// PluginCollection manages IPlugins interfaces objects.
	/// </summary>
	public class PluginCollection : CollectionBase
	{
		#region ctors
		public PluginCollection()
		{
		}

		// 複製(Copy Constructor)
		public PluginCollection(PluginCollection value)
		{
			// Copies the references in value's list order; the plugin objects themselves are
			// shared, not cloned.
			this.AddRange(value);
		}

		// 配列(Array)
		public PluginCollection(dalverex.dams.plugins.IPlugin[] value)
		{
			this.AddRange(value);
		}

        public PluginCollection(string PluginDir)
        {
            this.loadPlugins(PluginDir);
        }
		#endregion

		#region easy methods
        public void loadPlugins(string PluginDir)
        {
            // GetFiles runs outside the try blocks, so a missing or unreadable folder throws to
            // the caller instead of leaving the collection empty.
            DirectoryInfo dirInfo = new DirectoryInfo(PluginDir);
            // AllDirectories also picks up DLLs in subfolders, in no guaranteed order, and that
            // order decides which plugin GetByFilterID finds first for a repeated ID.
            FileInfo[] files = dirInfo.GetFiles("*.dll", SearchOption.AllDirectories);

            int i;
            for(i = 0; i < files.Length; i++)
            {
	            try
	            {
		            System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(files[i].FullName);
		            if(asm == null) continue;

		            Type[] dllTypes;
		            // If LoadFrom or GetTypes throws, the outer catch skips the whole DLL without
		            // any report.
		            dllTypes = asm.GetTypes();
		            foreach(Type t in dllTypes)
		            {
			            try
			            {
				            // Types are picked only by namespace and name; the cast rejects types
				            // that do not implement IPlugin, and CreateInstance fails for abstract
				            // types or those without a public parameterless constructor. Either
				            // exception skips just that type; for example ImageUtils, also in this
				            // namespace, is created but fails the cast.
				            if(t.Namespace == "dalverex.dams.plugins" && t.Name != "IPlugin")
				            {
					            this.Add((dalverex.dams.plugins.IPlugin)System.Activator.CreateInstance(t));
				            }
			            }
			            catch(Exception)
			            {
			            }
                    }
	            }
	            catch(Exception)
	            {
	            }
            }
        }
		public dalverex.dams.plugins.IPlugin this[int index]
		{
			get
			{
				return (dalverex.dams.plugins.IPlugin)List[index];
			}
		}

        public dalverex.dams.plugins.IPlugin GetByFilterID(int ID)
        {
            for(int i = 0; i < this.List.Count; i++)
            {
                // Linear search that returns the first match, so with duplicate IDs the earlier
                // plugin in list order wins; null when none matches.
                if (((dalverex.dams.plugins.IPlugin)List[i]).FilterID == ID)
                    return ((dalverex.dams.plugins.IPlugin)List[i]);
            }

            return null;
        }

		public int Add(dalverex.dams.plugins.IPlugin value)
		{
			return List.Add(value);
		}
    
		public void AddRange(dalverex.dams.plugins.IPlugin[] value)
		{
			for (int i = 0; i < value.Length; i++)
			{
				this.Add(value[i]);
			}
		}
		public void AddRange(PluginCollection value)
		{
			for (int i = 0; i < value.Count; i++)
			{
				this.Add((dalverex.dams.plugins.IPlugin)value.List[i]);
			}
		}

		public bool Contains(dalverex.dams.plugins.IPlugin value)
		{
			return List.Contains(value);
		}

		public void CopyTo(dalverex.dams.plugins.IPlugin[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public dalverex.dams.plugins.IPlugin[] ToArray()
		{
			// Sized to Count, so an empty collection yields an empty array rather than null.
			dalverex.dams.plugins.IPlugin[] array
				= new dalverex.dams.plugins.IPlugin[this.Count];
			this.CopyTo(array, 0);
			return array;

		}

		public int IndexOf(dalverex.dams.plugins.IPlugin value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, dalverex.dams.plugins.IPlugin value)
		{
			List.Insert(index, value);
		}

		public void Remove(dalverex.dams.plugins.IPlugin value)
		{
			List.Remove(value);
		}
		#endregion

		#region IEnumerator
		public new PluginCollectionEnumerator GetEnumerator()
		{
			return new PluginCollectionEnumerator(this);
		}

		public class PluginCollectionEnumerator : IEnumerator
		{
			private IEnumerator _enumerator;

			private IEnumerable _temp;

			public PluginCollectionEnumerator(PluginCollection mappings)
			{
				// The cast to IEnumerable reaches CollectionBase's own enumerator; calling
				// GetEnumerator on the PluginCollection directly would pick the hiding method
				// above and recurse without end.
				this._temp = (IEnumerable) mappings;
				this._enumerator = this._temp.GetEnumerator();
			}

			#region IEnumerator
			public dalverex.dams.plugins.IPlugin Current
			{
				get
				{
					return (dalverex.dams.plugins.IPlugin)_enumerator.Current;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _enumerator.Current;
				}
			}

			public bool MoveNext()
			{
				return _enumerator.MoveNext();
			}

			bool IEnumerator.MoveNext()
			{
				return _enumerator.MoveNext();
			}

			public void Reset()
			{
				_enumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				_enumerator.Reset();
			}
			#endregion

		}
		#endregion

    }
}
