UPDATE DbVersion SET Major = 7, Minor = 5, Build = 1591;
