/*
 * Keeps a sparse grid that links module names to file extensions, with each cell carrying a
 * SolbelorConfigModule. The instance built by the parameterless constructor is the root: its
 * ModNext chain holds one header per module and its ExtNext chain one header per extension. Each
 * cell is linked into its module's ExtNext row and its extension's ModNext column. AddNode creates
 * any missing headers and pushes a new cell at the head of both chains, so lists come back newest
 * first; Clear unlinks every node.
 */
namespace SOLBELOR.CommonLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public class Matrix : IDisposable
    {
        private string _module;
        private string _ext;
        /// <summary>
        /// Set only by the parameterless constructor; nodes from the other constructors keep it
        /// null, so every add and lookup must be called on the root instance.
        /// </summary>
        private Matrix root;//ref to this module
        private Matrix ModNext;//ref to the next module in the graph
        private Matrix ExtNext;//ref to the next file extension in the graph

        private SolbelorConfigModule _vcm;

        public string Module
        {
            get { return _module; }
            set { _module = value; }
        }
        public string Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }

        public SolbelorConfigModule VCM
        {
            get { return _vcm; }
            set { _vcm = value; }
        }

        public Matrix()
        {
            this.root = this;
        }

        public Matrix(string pModule, string pExt)
        {
            this._module = pModule;
            this._ext = pExt;
        }

        public Matrix(string pModule, string pExt, SolbelorConfigModule pVcm)
        {
            this._module = pModule;
            this._ext = pExt;
            this._vcm = pVcm;
        }

        /// <summary>
        /// An existing cell is returned unchanged, keeping its old VCM. Otherwise the new cell
        /// first takes over the current first links of its row and column, and only then are the
        /// headers pointed at it; reversing these steps would cut off the rest of each chain.
        /// Example: after AddNode("A","pdf") and AddNode("A","xml"), the row of A reads xml, pdf.
        /// </summary>
        public Matrix AddNode(string pModule, string pExtension, SolbelorConfigModule pVcm)
        {
            Matrix getNode = GetNode(pModule, pExtension);
            if (getNode != null) return getNode;
            
            getNode = new Matrix(pModule, pExtension, pVcm);
            Matrix getModule = AddModule(pModule, pVcm);
            Matrix getExtension = AddExtension(pExtension);
            
            getNode.ExtNext = getModule.ExtNext;
            getNode.ModNext = getExtension.ModNext;
            getModule.ExtNext = getNode;
            getExtension.ModNext = getNode;
            
            return getNode;
        }

        /// <summary>
        /// Finds the module header, then walks its row by Ext; an unknown module gives null because
        /// FindExtension stops on a null node.
        /// </summary>
        public Matrix GetNode(string pModule, string pExtension)
        {
            Matrix getModule;
            Matrix getExtension;
            getModule = GetModule(pModule);
            getExtension = FindExtension(getModule, pExtension);
            return getExtension;
        }

        public Matrix AddModule(string pModule, SolbelorConfigModule pVcm)
        {
            Matrix getModule = GetModule(pModule);
            if (getModule == null)
            {
                getModule = new Matrix(pModule, string.Empty, pVcm);
                getModule.ModNext = root.ModNext;
                root.ModNext = getModule;
            }
            return getModule;
        }

        public Matrix GetModule(string pModule)
        {
            Matrix getModule = this.root;
            return FindModule(getModule, pModule);
        }

        /// <summary>
        /// Recursive linear search along ModNext that compares the root itself first; recursion
        /// depth grows with the number of modules.
        /// </summary>
        private Matrix FindModule(Matrix pNode, string pModule)
        {
            if (pNode == null) return null;
            if (pNode.Module == pModule) return pNode;
            return FindModule(pNode.ModNext, pModule);
        }

        public List<string> GetModuleList(string pExtension)
        {
            List<string> moduleList = new List<string>();
            Matrix getExtension = GetExtension(pExtension);

            if (getExtension == null) return moduleList;

            Matrix node = getExtension.ModNext;
            while (node != null)
            {
                moduleList.Add(node.Module);
                node = node.ModNext;
            }
            return moduleList;
        }

        /// <summary>
        /// Scans the nodes reachable by ModNext from the extension's header, and Add throws on a duplicate
        /// module name. The result is re-keyed by ModuleName in sorted order, so a null VCM throws
        /// there.
        /// </summary>
        public Dictionary<string, SolbelorConfigModule> GetModuleDictionary(string pExtension)
        {
            Dictionary<string, SolbelorConfigModule> moduleList = new Dictionary<string, SolbelorConfigModule>();
            Matrix getExtension = GetExtension(pExtension);
            // An unknown extension leaves node null, so the loop is skipped and an empty
            // dictionary is returned.
            Matrix node = getExtension == null ? null : getExtension.ModNext;
            while (node != null)
            {
                if (node.Ext == pExtension)
                    moduleList.Add(node.Module, node.VCM);
                node = node.ModNext;
            }
            return moduleList.Values.OrderBy(m => m.ModuleName).ToDictionary(m => m.ModuleName, m => m);
        }

        public Matrix AddExtension(string pExtension)
        {
            Matrix getExtension = GetExtension(pExtension);
            if (getExtension == null)
            {
                getExtension = new Matrix(string.Empty, pExtension, null);
                getExtension.ExtNext = root.ExtNext;
                root.ExtNext = getExtension;
            }
            return getExtension;
        }

        public Matrix GetExtension(string pExtension)
        {
            Matrix getExtension = this.root;
            return FindExtension(getExtension, pExtension);
        }

        private Matrix FindExtension(Matrix pNode, string pExtension)
        {
            if (pNode == null) return null;
            if (pNode.Ext == pExtension) return pNode;
            return FindExtension(pNode.ExtNext, pExtension);
        }

        /// <summary>
        /// Walks the module's row starting after its header, so extensions come newest first; an
        /// unknown module gives an empty list.
        /// </summary>
        public List<string> GetExtensionList(string pModule)
        {
            List<string> extList = new List<string>();
            Matrix getModule = GetModule(pModule);
            if (getModule == null) return extList;

            Matrix node = getModule.ExtNext;
            while (node != null)
            {
                extList.Add(node.Ext);
                node = node.ExtNext;
            }
            return extList;
        }

        /// <summary>
        /// For each module, writes its name on one line and its extensions on the next, each
        /// followed by an arrow. Example: after adding pdf and then xml to module A, the output is
        /// A, then xml-&gt;pdf-&gt;.
        /// </summary>
        public void PrintExtensions()
        {
            Matrix node = this.root;
            node = node.ModNext;
            while (node != null)
            {
                List<string> extensionList = this.root.GetExtensionList(node.Module);
                Console.WriteLine(node.Module);
                foreach (string s in extensionList)
                    Console.Write(s + "->");
                Console.WriteLine("");
                node = node.ModNext;
            }
        }

        public void PrintModulos()
        {
            Matrix node = this.root;
            node = node.ExtNext;
            while (node != null)
            {
                List<string> modulaleList = this.root.GetModuleList(node.Ext);
                Console.WriteLine(node.Ext);
                foreach (string s in modulaleList)
                    Console.Write(s + "->");
                Console.WriteLine("");
                node = node.ExtNext;
            }
        }

        /// <summary>
        /// Disposes every header and cell but keeps the root object, whose nulled links leave an
        /// empty matrix ready for new AddNode calls.
        /// </summary>
        public void Clear()
        {
            ClearModules(this.root);
        }

        /// <summary>
        /// Recurses to the end of the chain before disposing, so each node's ModNext is read before
        /// Dispose nulls it. For the root, ClearExtensions walks the extension headers; for each
        /// module header, it walks that module's cells.
        /// </summary>
        private void ClearModules(Matrix pNode)
        {
            if (pNode == null) return;
            ClearModules(pNode.ModNext);
            ClearExtensions(pNode);
            pNode.Dispose();
            pNode = null;
        }

        private void ClearExtensions(Matrix pNode)
        {
            if (pNode == null) return;
            // The recursive call comes first for the same reason: ExtNext must be followed before
            // this node is disposed.
            ClearExtensions(pNode.ExtNext);
            pNode.Dispose();
            pNode = null;
        }
        /// <summary>
        /// Drops only this node's own references; it neither follows the links nor disposes the
        /// VCM.
        /// </summary>
        public void Dispose()
        {
            this.VCM = null;
            this.ModNext = null;
            this.ExtNext = null;

        }
    }
}
