// lu6 is the link (URI) a media session builds from its title; it is System.Uri.
global using lu6 = System.Uri;
