/*
 * Turns command-line arguments into a case-insensitive key/value table in one pass inside the
 * constructor, then answers lookups through the indexer and Exists. Each argument is split on a
 * leading "-", "--" or "/" and on "=" or ":", and the number of parts decides whether it is a bare
 * switch, a switch with an inline value, or a value for the switch just before it. A switch never
 * given a value is stored as "true", so "-v /out file.txt -mode=fast" gives v=true, out=file.txt,
 * mode=fast.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GALNONIX.Core
{
    public class CLParser
    {
        private readonly Dictionary<string, string> _argsDictionary;

        public CLParser(IEnumerable<string> args)
        {
            _argsDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            string currentKey = null;
            // The split limit of 3 keeps later separators inside the value, so "-a=b:c" gives key
            // "a" with value "b:c".
            var regex = new Regex("^-{1,2}|^/|=|:", RegexOptions.IgnoreCase);
            var removeQuotes = new Regex("\"", RegexOptions.IgnoreCase);

            foreach (string arg in args)
            {
                var argParts = regex.Split(arg, 3);
                // An argument with no leading dash or slash is a value: whole, such as a path or a URL,
                // for a pending switch; otherwise a "key=value" or "key:value" pair.
                if (argParts.Length > 1 && argParts[0] != "")
                {
                    argParts = currentKey != null ? new[] { arg } : regex.Split("-" + arg, 3);
                }
                switch (argParts.Length)
                {
                    case 1:
                        if (currentKey != null)
                        {
                            // When a key appears again, the first value is kept and later ones are
                            // dropped.
                            if (!_argsDictionary.ContainsKey(currentKey))
                            {
                                argParts[0] = removeQuotes.Replace(argParts[0], "");
                                _argsDictionary.Add(currentKey, argParts[0]);
                            }
                            currentKey = null;
                        }
                        break;
                    case 2:
                        // A new switch closes the pending one, so "-a -b" stores a as "true"
                        // before b becomes pending.
                        if (currentKey != null && !_argsDictionary.ContainsKey(currentKey))
                        {
                            _argsDictionary.Add(currentKey, "true");
                        }
                        currentKey = argParts[1];
                        break;
                    case 3:
                        if (currentKey != null && !_argsDictionary.ContainsKey(currentKey))
                        {
                            _argsDictionary.Add(currentKey, "true");
                        }

                        currentKey = argParts[1];
                        if (!_argsDictionary.ContainsKey(currentKey))
                        {
                            argParts[2] = removeQuotes.Replace(argParts[2], "");
                            _argsDictionary.Add(currentKey, argParts[2]);
                        }

                        currentKey = null;
                        break;
                }
            }

            // A switch at the very end has nothing after it to take as its value.
            if (currentKey != null && !_argsDictionary.ContainsKey(currentKey))
            {
                _argsDictionary.Add(currentKey, "true");
            }
        }

        public string this[string param]
        {
            get
            {
                // A missing key reads as an empty string, not null; Exists tells a missing key
                // apart from one set to "".
                var res = "";
                if (_argsDictionary.ContainsKey(param))
                {
                    res = _argsDictionary[param];
                }

                return res;
            }
        }

        public bool Exists(string param)
        {
            return _argsDictionary.ContainsKey(param);
        }
    }
}
