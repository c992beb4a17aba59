// Locator is the link (URI) a media record builds from its stored text; it is System.Uri.
global using Locator = System.Uri;
