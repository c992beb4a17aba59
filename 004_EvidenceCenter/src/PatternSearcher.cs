/*
 * Finds every occurrence of a set of byte patterns in a buffer with an Aho-Corasick automaton.
 * SetChunks stores the patterns and Build turns them into a trie of TrieNode objects with failure
 * links and merged match lists. ReadChunks, ReadChunk and IsValidChunk then share one
 * state-transition loop over the data, differing only in how many matches they report. Build
 * creates _root, so SetChunks or the patterns constructor must run before any search.
 */
using System.Collections.Generic;
using System.Linq;

public class PatternSearcher : IChunkSource
{
    private PatternSearcher.TrieNode _root;
    private GuidPayload[] _patterns;          //this holds the patterns

    public PatternSearcher(GuidPayload[] patterns)
    {
        SetChunks(patterns);
    }

    public PatternSearcher()
    {
    }

    /// <summary>
    /// Runs in two phases: insert every payload into the trie, then set failure links breadth-first
    /// so each node knows its longest proper suffix that is also a trie path.
    /// </summary>
    void Build()
    {
        _root = new PatternSearcher.TrieNode(null, 0);

        GuidPayload pattern;
        byte[] patbytes;
        byte b;
        PatternSearcher.TrieNode currentnode;

        for (int i = 0; i < _patterns.Length; i++)
        {
            pattern = _patterns[i];
            currentnode = _root;
            patbytes = pattern.Payload;

            for (int j = 0; j < patbytes.Length; j++)
            {
                b = patbytes[j];

                // Looks for an existing child by scanning the child list, so patterns sharing a
                // prefix reuse the same nodes.
                PatternSearcher.TrieNode _node = null;
                foreach (PatternSearcher.TrieNode z in currentnode.GetChildren())
                {
                    if (z.GetValue() == b)
                    {
                        _node = z;
                        break;
                    }
                }

                if (_node != null)
                {
                    currentnode = _node;
                }
                else
                {
                    _node = new PatternSearcher.TrieNode(currentnode, b);
                    currentnode.AddChild(_node);
                    currentnode = _node;
                }
            }

            //mark leaf node with pattern
            currentnode.AddPattern(pattern);
        }

        List<PatternSearcher.TrieNode> items = new List<PatternSearcher.TrieNode>();
        // Depth-1 nodes always fail to the root; their children seed the level-by-level walk, so
        // parents are resolved before their children.
        foreach (PatternSearcher.TrieNode child in _root.GetChildren())
        {
            child.SetFailure(_root);
            foreach (PatternSearcher.TrieNode grandchild in child.GetChildren())
            {
                items.Add(grandchild);
            }
        }

        while (items.Count != 0)
        {
            List<PatternSearcher.TrieNode> next = new List<PatternSearcher.TrieNode>();

            foreach (PatternSearcher.TrieNode u in items)
            {
                // Starts from the parent's failure and walks failure links until some node can
                // extend by this byte. The root's failure is still null here, which is what ends
                // the walk.
                PatternSearcher.TrieNode x = u.GetParent().GetFailure();
                b = u.GetValue();

                while (x != null && !x.HasChild(b))
                {
                    x = x.GetFailure();
                }

                if (x == null)
                {
                    u.SetFailure(_root);
                }
                else
                {
                    // Inheriting the failure node's patterns makes each node report every pattern
                    // ending at it. The node's own patterns come first, so each list runs from
                    // longest to shortest.
                    u.SetFailure(x.GetChild(b));
                    foreach (GuidPayload p in u.GetFailure().GetPatterns())
                    {
                        u.AddPattern(p);
                    }
                }

                foreach (PatternSearcher.TrieNode child in u.GetChildren())
                {
                    next.Add(child);
                }
            }

            items = next;
        }

        // This has to come after the walk: if the root pointed to itself earlier, the loop above
        // would spin forever on a byte the root has no child for.
        _root.SetFailure(_root);
    }

    public GuidPayload[] Chunks()
    {
        return _patterns;
    }

    public void SetChunks(GuidPayload[] patterns)
    {
        _patterns = patterns;
        Build();
    }

    /// <summary>
    /// Lazily yields each match ending in [start, min(end, data.Length)), one per pattern at each
    /// state reached.
    /// </summary>
    public IEnumerable<EntryKey> ReadChunks(byte[] data, long start, long end)
    {
        long i = start;
        PatternSearcher.TrieNode _matchstate = _root;

        while (i < end && i < data.Length)
        {
            byte b = data[i];

            PatternSearcher.TrieNode node = null;
            while (node == null)
            {
                node = _matchstate.GetChild(b);
                // At the root a missing child is not followed further; the state simply stays at
                // the root.
                if (_matchstate == _root)
                {
                    break;
                }
                if (node == null)
                {
                    _matchstate = _matchstate.GetFailure();
                }
            }

            if (node != null)
            {
                _matchstate = node;
            }

            foreach (GuidPayload m in _matchstate.GetPatterns())
            {
                // Converts the end index to a start offset, so a 3-byte pattern ending at i = 10
                // is reported at 8.
                yield return new EntryKey(i - m.Payload.Length + 1, m);
            }

            i++;
        }
    }

    /// <summary>
    /// Returns only the match that ends earliest. At that position it takes the first pattern,
    /// which is a longest one. If nothing matches, the result is offset -1 with a null pattern.
    /// </summary>
    public EntryKey ReadChunk(byte[] data, long start, long end)
    {   
        PatternSearcher.TrieNode _matchstate = _root;

        long i = start;
        while (i < end && i < data.Length)
        {
            byte b = data[i];

            PatternSearcher.TrieNode node = null;
            while (node == null)
            {
                node = _matchstate.GetChild(b);
                if (_matchstate == _root)
                {
                    break;
                }
                if (node == null)
                {
                    _matchstate = _matchstate.GetFailure();
                }
            }

            if (node != null)
            {
                _matchstate = node;
            }

            if (_matchstate.GetPatterns().Any())
            {
                var firstpattern = _matchstate.GetPatterns().First();
                return new EntryKey(i - firstpattern.Payload.Length + 1, firstpattern);
            }

            i++;
        }
        return new EntryKey(-1, null);
    }

    /// <summary>
    /// Scans the whole buffer from index 0 and stops at the first byte that completes any pattern.
    /// </summary>
    public bool IsValidChunk(byte[] data)
    {
        PatternSearcher.TrieNode anode = null;
        PatternSearcher.TrieNode enode = _root;
        
        int i = 0;
        while (i < data.Length)
        {
            byte b = data[i];
            anode = null;

            while (anode == null)
            {
                anode = enode.GetChild(b);
                if (enode == _root)
                {
                    break;
                }
                if (anode == null)
                {
                    enode = enode.GetFailure();
                }
            }

            if (anode != null)
            {
                enode = anode;
            }

            if (enode.GetPatterns().Length != 0)
            {
                return true;
            }

            i++;
        }
        return false;
    }

    class TrieNode
    {
        private PatternSearcher.TrieNode _parent;
        private PatternSearcher.TrieNode _nextOutput;
        private List<PatternSearcher.TrieNode> _children = new List<PatternSearcher.TrieNode>();
        /// <summary>
        /// A 256-slot table indexed by byte gives constant-time GetChild. _children keeps insertion
        /// order for the breadth-first walk in Build.
        /// </summary>
        private PatternSearcher.TrieNode[] _cchildren = new PatternSearcher.TrieNode[256];
        private byte b;
        private List<GuidPayload> _patterns;
        /// <summary>
        /// An array copy of _patterns is rebuilt on each add, so GetPatterns hands out the same
        /// array without allocating during a scan.
        /// </summary>
        private GuidPayload[] _patternsTemp;

        public TrieNode(PatternSearcher.TrieNode parent, byte b)
        {
            this.b = b;
            this._parent = parent;
            _patterns = new List<GuidPayload>();
            _patternsTemp = new GuidPayload[] {  };
        }


        public void AddPattern(GuidPayload pattern)
        {
            // Skips a pattern the list already holds by equality, so inheriting from failure nodes
            // adds no duplicates.
            if (_patterns.Contains(pattern))
            {
                return;
            }
            _patterns.Add(pattern);
            _patternsTemp = _patterns.ToArray();
        }

        public void AddChild(PatternSearcher.TrieNode child)
        {
            _cchildren[child.GetValue()] = child;
            _children.Add(child);
        }

        public PatternSearcher.TrieNode GetChild(byte value)
        {
            return _cchildren[value];
        }

        public bool HasChild(byte value)
        {
            return (GetChild(value) != null);
        }

        public byte GetValue()
        {
            return b;
        }

        public PatternSearcher.TrieNode GetParent()
        {
            return _parent;
        }

        public PatternSearcher.TrieNode GetFailure()
        {
            // The failure link is stored in _nextOutput.
            return _nextOutput;
        }

        public void SetFailure(PatternSearcher.TrieNode node)
        {
            _nextOutput = node;
        }

        public IList<PatternSearcher.TrieNode> GetChildren()
        {
            return _children;
        }

        public GuidPayload[] GetPatterns()
        {
            return _patternsTemp;
        }
    }
}
