UPDATE DbVersion SET Major = 8, Minor = 3, Build = 1860;
