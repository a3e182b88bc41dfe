// Plain stand-in, part of the Facebook SDK stand-in: a small Graph of the signed-in user, kept in
// facebook-graph.json in the data folder as Facebook keeps it across app starts. Objects live under
// me/objects/TYPE, actions under me/ACTION (optionally me/ACTION/OBJECT_ID to list those on one
// object). GET answers {"data":[...]} newest first, POST creates and answers {"id":"..."}.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GAMiniJSON;

namespace Facebook
{
    internal class FacebookGraph
    {
        private const string objectsPrefix = "me/objects/";
        private readonly List<Dictionary<string, object>> objects = new List<Dictionary<string, object>>();
        private readonly List<Dictionary<string, object>> actions = new List<Dictionary<string, object>>();
        private readonly List<string> friends = new List<string>();
        private long lastID = 10000000000;
        private string file;
        private static FacebookGraph current;

        /// <summary>The graph kept in the data folder, read when that folder is first used.</summary>
        public static FacebookGraph inDataFolder()
        {
            string file = Path.Combine(UnityEngine.Engine.DataPath, "facebook-graph.json");
            if (current == null || current.file != file)
            {
                current = new FacebookGraph { file = file };
                if (File.Exists(file))
                {
                    Dictionary<string, object> saved = (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(file));
                    ((List<object>)saved["objects"]).ForEach(item => current.objects.Add((Dictionary<string, object>)item));
                    ((List<object>)saved["actions"]).ForEach(item => current.actions.Add((Dictionary<string, object>)item));
                    ((List<object>)saved["friends"]).ForEach(id => current.friends.Add((string)id));
                    current.lastID = (long)saved["lastID"];
                }
            }
            return current;
        }

        private void save()
        {
            File.WriteAllText(file, Json.Serialize(new Dictionary<string, object>
            {
                { "objects", objects }, { "actions", actions }, { "friends", friends }, { "lastID", lastID }
            }));
        }

        public string newID()
        {
            lastID++;
            return lastID.ToString();
        }

        /// <summary>
        /// Unlike Facebook, whose invite dialog returns only friends the user picks, this stub
        /// invents missing friends: it adds and saves new ids until count exist, then returns the
        /// first count of them.
        /// </summary>
        public List<string> friendIDs(int count)
        {
            while (friends.Count < count)
            {
                friends.Add(newID());
                save();
            }
            return friends.GetRange(0, count);
        }

        public string answer(string query, HttpMethod method, Dictionary<string, string> formData, out string error)
        {
            error = null;
            if (query.StartsWith(objectsPrefix))
            {
                string type = query.Substring(objectsPrefix.Length);
                if (method == HttpMethod.GET)
                {
                    return list(objects, item => (string)item["type"] == type);
                }
                return createObject(type, formData, out error);
            }
            if (query.StartsWith("me/") && query.Length > 3)
            {
                string[] parts = query.Substring(3).Split('/');
                string type = parts[0];
                string objectID = parts.Length > 1 ? parts[1] : null;
                if (method == HttpMethod.GET)
                {
                    return list(actions, item => (string)item["type"] == type && (objectID == null || refersTo(item, objectID)));
                }
                return createAction(type, formData, out error);
            }
            error = "Unsupported request: " + query;
            return null;
        }

        private string createObject(string type, Dictionary<string, string> formData, out string error)
        {
            error = null;
            Dictionary<string, string> fields = null;
            if (formData != null && formData.ContainsKey("object"))
            {
                try
                {
                    fields = JsonSerializer.Deserialize<Dictionary<string, string>>(formData["object"]);
                }
                catch (JsonException)
                {
                }
            }
            if (fields == null)
            {
                error = "(#100) The parameter object is required";
                return null;
            }
            Dictionary<string, object> item = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> field in fields)
            {
                item[field.Key] = field.Value;
            }
            item["id"] = newID();
            item["type"] = type;
            objects.Add(item);
            save();
            return idAnswer(item);
        }

        private string createAction(string type, Dictionary<string, string> formData, out string error)
        {
            error = null;
            Dictionary<string, object> item = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (formData != null)
            {
                foreach (KeyValuePair<string, string> field in formData)
                {
                    Dictionary<string, object> target = objects.Find(o => (string)o["id"] == field.Value);
                    if (target != null)
                    {
                        data[field.Key] = target;
                    }
                    else
                    {
                        item[field.Key] = field.Value;
                    }
                }
            }
            if (data.Count == 0)
            {
                error = "(#100) The action needs an existing object";
                return null;
            }
            item["id"] = newID();
            item["type"] = type;
            item["data"] = data;
            actions.Add(item);
            save();
            return idAnswer(item);
        }

        private static bool refersTo(Dictionary<string, object> action, string objectID)
        {
            foreach (object target in ((Dictionary<string, object>)action["data"]).Values)
            {
                if ((string)((Dictionary<string, object>)target)["id"] == objectID)
                {
                    return true;
                }
            }
            return false;
        }

        private static string list(List<Dictionary<string, object>> items, System.Predicate<Dictionary<string, object>> match)
        {
            List<Dictionary<string, object>> found = items.FindAll(match);
            found.Reverse();
            return JsonSerializer.Serialize(new Dictionary<string, object> { { "data", found } });
        }

        private static string idAnswer(Dictionary<string, object> item)
        {
            return JsonSerializer.Serialize(new Dictionary<string, object> { { "id", item["id"] } });
        }
    }
}
