UPDATE DbVersion SET Major = 7, Minor = 6, Build = 1655;
