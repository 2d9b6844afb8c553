// Stand-in for System.Activities.XamlIntegration.ActivityXamlServices: reads a workflow XAML
// (<Activity x:Class> with x:Members, and a tree of activities) into a DynamicActivity. Text
// "[Name]" on an argument refers to a workflow argument; any other text is a literal.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Activities.XamlIntegration {
	public static class ActivityXamlServices {
		private const string XamlNs = "http://schemas.microsoft.com/winfx/2006/xaml";
		private const string ActivitiesNs = "http://schemas.microsoft.com/netfx/2009/xaml/activities";
		private const string CompatibilityNs = "http://schemas.openxmlformats.org/markup-compatibility/2006";

		public static Activity Load(string fileName) {
			using (var reader = XmlReader.Create(fileName))
				return Load(reader);
		}

		public static Activity Load(Stream stream) {
			using (var reader = XmlReader.Create(stream))
				return Load(reader);
		}

		public static Activity Load(TextReader textReader) {
			using (var reader = XmlReader.Create(textReader))
				return Load(reader);
		}

		public static Activity Load(XmlReader xmlReader) {
			var document = new XmlDocument();
			document.Load(xmlReader);
			return new Loader(document.DocumentElement).Build();
		}

		private class Loader {
			private readonly XmlElement _root;
			private readonly HashSet<string> _ignorable = new HashSet<string>();

			public Loader(XmlElement root) {
				_root = root;
				string ignorable = root.GetAttribute("Ignorable", CompatibilityNs);
				foreach (string prefix in ignorable.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					_ignorable.Add(root.GetNamespaceOfPrefix(prefix));
				_ignorable.Add(CompatibilityNs);
			}

			public Activity Build() {
				if (!(_root.LocalName == "Activity" && _root.NamespaceURI == ActivitiesNs && _root.HasAttribute("Class", XamlNs)))
					return (Activity)CreateObject(_root);

				var workflow = new DynamicActivity() { Name = _root.GetAttribute("Class", XamlNs) };
				Activity body = null;
				foreach (XmlElement child in Elements(_root)) {
					if (child.NamespaceURI == XamlNs && child.LocalName == "Members") {
						foreach (XmlElement member in Elements(child))
							workflow.Properties.Add(new DynamicActivityProperty() { Name = member.GetAttribute("Name"), Type = ResolveType(member.GetAttribute("Type"), member) });
					} else if (!child.LocalName.Contains(".")) {
						body = (Activity)CreateObject(child);
					}
				}
				workflow.Implementation = () => body;
				return workflow;
			}

			private IEnumerable<XmlElement> Elements(XmlElement parent) {
				return parent.ChildNodes.OfType<XmlElement>().Where(e => !_ignorable.Contains(e.NamespaceURI)).ToList();
			}

			private object CreateObject(XmlElement element) {
				Type type = ResolveClrType(element.NamespaceURI, element.LocalName, 0, element);
				if (typeof(Argument).IsAssignableFrom(type) && !type.IsGenericType) {
					string typeArguments = element.GetAttribute("TypeArguments", XamlNs);
					Type argumentType = typeArguments.Length > 0 ? ResolveType(typeArguments, element) : typeof(object);
					return MakeArgument(Argument.DirectionOf(type), argumentType, element.InnerText.Trim());
				}

				object instance = Activator.CreateInstance(type);
				foreach (XmlAttribute attribute in element.Attributes) {
					if (attribute.Name == "xmlns" || attribute.Prefix == "xmlns" || attribute.NamespaceURI.Length > 0 || attribute.LocalName.Contains("."))
						continue;
					SetText(instance, GetProperty(type, attribute.LocalName), attribute.Value, element);
				}

				foreach (XmlElement child in Elements(element)) {
					int dot = child.LocalName.IndexOf('.');
					if (dot < 0) {
						AddContent(instance, type, child);
					} else if (child.LocalName.Substring(0, dot) == type.Name && child.NamespaceURI == element.NamespaceURI) {
						SetPropertyElement(instance, GetProperty(type, child.LocalName.Substring(dot + 1)), child);
					}
				}
				return instance;
			}

			/// <summary>Child activities go to the Activities collection (Sequence's content).</summary>
			private void AddContent(object instance, Type type, XmlElement child) {
				PropertyInfo activities = type.GetProperty("Activities");
				if (activities == null || !(activities.GetValue(instance, null) is IList))
					throw new XmlException(string.Format("'{0}' takes no content ({1}).", type.Name, child.Name));
				((IList)activities.GetValue(instance, null)).Add(CreateObject(child));
			}

			private void SetPropertyElement(object instance, PropertyInfo property, XmlElement propertyElement) {
				var children = Elements(propertyElement).ToList();
				if (typeof(IDictionary).IsAssignableFrom(property.PropertyType)) {
					var dictionary = (IDictionary)property.GetValue(instance, null);
					if (dictionary == null) {
						dictionary = (IDictionary)Activator.CreateInstance(property.PropertyType);
						property.SetValue(instance, dictionary, null);
					}
					// Items sit in the property element, or in a dictionary element inside it.
					if (children.Count == 1 && !children[0].HasAttribute("Key", XamlNs))
						children = Elements(children[0]).ToList();
					foreach (XmlElement item in children)
						dictionary[item.GetAttribute("Key", XamlNs)] = CreateObject(item);
				} else if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.GetValue(instance, null) != null) {
					var list = (IList)property.GetValue(instance, null);
					foreach (XmlElement item in children)
						list.Add(CreateObject(item));
				} else if (children.Count == 1) {
					property.SetValue(instance, CreateObject(children[0]), null);
				} else {
					SetText(instance, property, propertyElement.InnerText.Trim(), propertyElement);
				}
			}

			private static PropertyInfo GetProperty(Type type, string name) {
				PropertyInfo property = type.GetProperty(name);
				if (property == null)
					throw new XmlException(string.Format("'{0}' has no property '{1}'.", type.Name, name));
				return property;
			}

			private void SetText(object instance, PropertyInfo property, string text, XmlElement context) {
				Type type = property.PropertyType;
				object value;
				if (typeof(Argument).IsAssignableFrom(type))
					value = MakeArgument(Argument.DirectionOf(type), type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object), text);
				else if (type == typeof(Type))
					value = ResolveType(text, context);
				else
					value = Argument.ConvertTo(text, type);
				property.SetValue(instance, value, null);
			}

			/// <summary>"[Name]" refers to a workflow argument; "[\"text\"]", "[12]" and bare text are literals.</summary>
			private static Argument MakeArgument(ArgumentDirection direction, Type argumentType, string text) {
				Argument argument = Argument.Create(argumentType, direction);
				// In real WF4 a bracketed value is a Visual Basic expression that is compiled and
				// evaluated. This stub takes only a bare identifier as a reference to a workflow
				// argument. It converts any other bracket content as literal text once the
				// brackets and one pair of surrounding quotes are removed, and "Nothing" becomes
				// null.
				if (text.StartsWith("[") && text.EndsWith("]")) {
					string inner = text.Substring(1, text.Length - 2).Trim();
					if (Regex.IsMatch(inner, @"^[A-Za-z_]\w*$") && inner != "Nothing" && inner != "True" && inner != "False") {
						argument.Reference = inner;
						return argument;
					}
					text = inner == "Nothing" ? null : inner.Length > 1 && inner.StartsWith("\"") && inner.EndsWith("\"") ? inner.Substring(1, inner.Length - 2) : inner;
				}
				argument.Literal = Argument.ConvertTo(text, argumentType);
				return argument;
			}

			/// <summary>XAML type names: "x:Int32", "InArgument(x:Object)", "p:Name" of a clr-namespace.</summary>
			private Type ResolveType(string name, XmlElement context) {
				name = name.Trim();
				var arguments = new List<Type>();
				int open = name.IndexOf('(');
				if (open >= 0) {
					int depth = 0, start = open + 1;
					for (int i = open + 1; i < name.Length; i++) {
						char c = name[i];
						if (c == '(') depth++;
						else if ((c == ',' && depth == 0) || (c == ')' && depth-- == 0)) {
							arguments.Add(ResolveType(name.Substring(start, i - start), context));
							start = i + 1;
						}
					}
					name = name.Substring(0, open);
				}
				int colon = name.IndexOf(':');
				string prefix = colon < 0 ? "" : name.Substring(0, colon);
				string ns = context.GetNamespaceOfPrefix(prefix);
				Type type = ResolveClrType(ns, name.Substring(colon + 1), arguments.Count, context);
				return arguments.Count > 0 ? type.MakeGenericType(arguments.ToArray()) : type;
			}

			private static Type ResolveClrType(string ns, string localName, int arity, XmlElement context) {
				string name = arity > 0 ? localName + "`" + arity : localName;
				Type type = null;
				if (ns == XamlNs) {
					type = typeof(object).Assembly.GetType("System." + name);
				} else if (ns == ActivitiesNs) {
					Assembly own = typeof(Activity).Assembly;
					type = own.GetType("System.Activities." + name) ?? own.GetType("System.Activities.Statements." + name);
				} else if (ns.StartsWith("clr-namespace:")) {
					string[] parts = ns.Substring("clr-namespace:".Length).Split(';');
					string assemblyName = parts.Length > 1 && parts[1].StartsWith("assembly=") ? parts[1].Substring("assembly=".Length) : null;
					IEnumerable<Assembly> assemblies = assemblyName == null ? AppDomain.CurrentDomain.GetAssemblies()
						: new[] { AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName) ?? Assembly.Load(assemblyName) };
					type = assemblies.Select(a => a.GetType(parts[0] + "." + name)).FirstOrDefault(t => t != null);
				}
				if (type == null)
					throw new XmlException(string.Format("Unknown type '{0}' in '{1}' ({2}).", name, ns, context.Name));
				return type;
			}
		}
	}
}
