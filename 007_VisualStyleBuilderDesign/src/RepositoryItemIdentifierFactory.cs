/*
 * Hands out one cached identifier object per repository item type string through a lazily created
 * shared instance. GetIdentifier looks the type up in a cache. On a miss it maps "Gradient",
 * "Border", "Text" and "Image" to their identifier classes, sends every other string to the arrow
 * identifier, and stores the new object for later calls.
 */
using System.Collections;

namespace VisualStyleBuilder.Design
{
    public class RepositoryItemIdentifierFactory
    {
        private static RepositoryItemIdentifierFactory instance;

        private RepositoryItemIdentifierFactory()
        {
        }

        public static RepositoryItemIdentifierFactory Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new RepositoryItemIdentifierFactory();
                }

                return instance;
            }
        }

        Hashtable identifiersCache = new Hashtable();

        public RepositoryItemIdentifier GetIdentifier(string repositoryItemType)
        {
            RepositoryItemIdentifier repositoryItemIdentifier = null;
            // The cache is keyed by the string's hash code, not the string, so two strings with
            // equal hash codes share one entry. A null type throws here.
            repositoryItemIdentifier = (RepositoryItemIdentifier)identifiersCache[repositoryItemType.GetHashCode()];

            if(repositoryItemIdentifier != null)
                return repositoryItemIdentifier;

            if (repositoryItemType == "Gradient")
            {
                repositoryItemIdentifier = new FillRepositoryItemIdentifier();
            }
            else if (repositoryItemType == "Border")
            {
                repositoryItemIdentifier = new BorderRepositoryItemIdentifier();
            }
            else if (repositoryItemType == "Text")
            {
                repositoryItemIdentifier = new TextRepositoryItemIdentifier();
            }
            else if (repositoryItemType == "Image")
            {
                repositoryItemIdentifier = new ImageRepositoryItemIdentifier();
            }
            else
            {
                // Any unrecognised type string gets an arrow identifier.
                repositoryItemIdentifier = new ArrowRepositoryItemIdentifier();
            }

            if (repositoryItemIdentifier != null)
            {
                this.identifiersCache.Add(repositoryItemType.GetHashCode(), repositoryItemIdentifier);
            }

            return repositoryItemIdentifier;
        }
    }
}
